using System;
using System.Text;
using Interface;
using NetMessage;
using DRATADEXHub2Plugin;

/// <summary>
/// The login sequence: auth server (key and game server address), game login, character info
/// and the profile notices, ending in the lobby.
/// </summary>
public partial class CNetwork : Singleton<CNetwork>
{
    #region Auth
    // First request on the auth server: the platform login.
    public void AUTH_REQ_CONNECT()
    {
        LoginData loginData = Singleton<LoginData>.Instance;
        sAUTH_REQ_CONNECT msg = new sAUTH_REQ_CONNECT(OnError);
        msg.uid = loginData.uid;
        msg.did = loginData.did;
        loginData.GetSessionKey(out msg.sessionkey);
        msg.guestlogin = loginData.guestlogin;
        msg.MakeByteStream(m_CClient);
    }

    // The auth server hands out the keys and the game server; the login scene then connects there.
    private void OnAuthAnsConnect(object o, CPacketWrapper packet)
    {
        sAUTH_ANS_CONNECT msg = new sAUTH_ANS_CONNECT(OnError);
        msg.ParseByteStream(ref packet.data);

        if (msg.ack != 1)
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(msg, msg.err), ConstEHeader.EHTYPE.EH_DEVICE_OFF, null);
            return;
        }

        LoginData loginData = Singleton<LoginData>.Instance;
        loginData.SetAuthKey(msg.authKey);
        loginData.securityKey = msg.securityKey;
        loginData.SetLoginID(CUtilPlugin.Instance.MakeString(msg.loginId));
        loginData.gameserverDNS = AlignString(Encoding.ASCII.GetString(msg.gameserverDNS));
        loginData.gameserverPort = msg.gameserverPort;

        CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.EH_CONNECT_SERVER, string.Empty);
    }

    private long m_lBindAcqUID = 0;

    // Tells the auth server which account the guest keeps.
    public void AUTH_REQ_BIND_ACCOUNT_INFO(long acqUID, long uid, long did, eBIND_CHOICE choice)
    {
        m_lBindAcqUID = acqUID;
        sAUTH_REQ_BIND_ACCOUNT_INFO msg = new sAUTH_REQ_BIND_ACCOUNT_INFO(OnError);
        msg.acqUid = acqUID;
        msg.uid = uid;
        msg.did = did;
        msg.bindChoice = (byte)choice;
        msg.MakeByteStream(m_CClient);
    }

    // Once the auth server agrees, the platform binds the guest to the chosen account.
    private void OnAuthAnsBindAccountInfo(object o, CPacketWrapper packet)
    {
        sAUTH_ANS_BIND_ACCOUNT_INFO msg = new sAUTH_ANS_BIND_ACCOUNT_INFO(OnError);
        msg.ParseByteStream(ref packet.data);

        if (msg.ack != 1)
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(msg, msg.err), ConstEHeader.EHTYPE.FORCE_DISCONNECT, null);
            return;
        }

        HUB2.GuestBind(m_lBindAcqUID.ToString(), Singleton<LoginData>.Instance.uid.ToString());
    }
    #endregion

    #region Game login
    public void GAME_REQ_LOGIN_AUTH()
    {
        LoginData loginData = Singleton<LoginData>.Instance;
        sGAME_REQ_LOGIN_AUTH msg = new sGAME_REQ_LOGIN_AUTH(OnError);
        loginData.GetLoginID(out msg.loginId);
        msg.uid = loginData.uid;
        msg.did = loginData.did;
        loginData.GetSessionKey(out msg.sessionkey);
        loginData.GetAuthKey(out msg.authKey);
        msg.guestlogin = loginData.guestlogin;
        Array.Copy(msg.loginId, msg.nickName, msg.nickName.Length);
        msg.MakeByteStream(m_CClient);
    }

    private void OnGameAnsLoginAuth(object o, CPacketWrapper packet)
    {
        sGAME_ANS_LOGIN_AUTH msg = new sGAME_ANS_LOGIN_AUTH(OnError);
        msg.ParseByteStream(ref packet.data);

        if (msg.ack != 1)
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(msg, msg.err), ConstEHeader.EHTYPE.EH_DEVICE_OFF, null);
            return;
        }

        LoginData loginData = Singleton<LoginData>.Instance;
        loginData.SetGameKey(msg.authKey);
        loginData.securityKey = msg.securityKey;
        Singleton<RoomManager>.Instance.MyPlayer.SetUniqueID(msg.uniqueId);
        Singleton<TimeManager>.Instance.SetStartTime(msg.systemDate);

        GAME_REQ_CHAR_INFO();
    }

    public void GAME_REQ_CHAR_INFO()
    {
        sGAME_REQ_CHAR_INFO msg = new sGAME_REQ_CHAR_INFO(OnError);
        msg.gameIndex = DRATADEXHub.GAME_INDEX;
        DRATADEXHub.APP_ID.ToCharArray().CopyTo(msg.appId, 0);
        msg.securityKey = Singleton<LoginData>.Instance.securityKey;
        msg.MakeByteStream(m_CClient);
    }

    // The character, its quests and achievements; the profile notices follow, then the lobby.
    private void OnGameAnsCharInfo(object o, CPacketWrapper packet)
    {
        sGAME_ANS_CHAR_INFO msg = new sGAME_ANS_CHAR_INFO(OnError);
        msg.ParseByteStream(ref packet.data);

        if (msg.ack != 1)
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(msg, msg.err), ConstEHeader.EHTYPE.EH_DEVICE_OFF, null);
            return;
        }

        Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo = msg.charInfo;
        // the player's name is the account's login id (the auth answer's), as the lobby's screens read it
        Singleton<RoomManager>.Instance.MyPlayer.SetNick(Singleton<LoginData>.Instance.GetLoginID());
        // the counters start at the balances the login tells, with no gain shown
        Singleton<MoneyActionMgr>.Instance.Init();
        Singleton<QuestManager>.Instance._questInfo = msg.questInfo;
        Singleton<QuestManager>.Instance.LoadClearDataFromServer();
        Singleton<ArchiveManager>.Instance.SetCompletedList(msg.achieveCompletedList);
        // the practice's stars: the kept ones, and the server's when its version differs (FreeRounding.CheckServerVershion)
        Singleton<FreeRounding>.Instance.Load();
        Singleton<FreeRounding>.Instance.CheckServerVershion(msg.freeRoundingProgressKey);

        CSceneMgr.Instance.LoadScene("SceneMainMenu", string.Empty);
    }

    private void OnGameNotFashionSlotInfo(object o, CPacketWrapper packet)
    {
        sGAME_NOT_FASHIONSLOT_INFO msg = new sGAME_NOT_FASHIONSLOT_INFO(OnError);
        msg.ParseByteStream(ref packet.data);

        for (int i = 0; i < msg.fashionSlotInfo.Length; i++)
        {
            Singleton<RoomManager>.Instance.MyPlayer.m_kFashionSlotData.SetSlotInfo((eEQ_FASHION_TYPE)i, msg.fashionSlotInfo[i]);
        }
    }

    private void OnGameNotSkillInfo(object o, CPacketWrapper packet)
    {
        sGAME_NOT_SKILL_INFO msg = new sGAME_NOT_SKILL_INFO(OnError);
        msg.ParseByteStream(ref packet.data);

        for (int i = 0; i < msg.skillCount; i++)
        {
            Singleton<RoomManager>.Instance.MyPlayer.SetMySkillLevel((gs.SKILL)msg.masterSkill[i].skillId, msg.masterSkill[i].level);
        }
    }
    #endregion
}
