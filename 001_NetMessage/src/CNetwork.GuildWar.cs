using System.Collections.Generic;
using Interface;
using NetMessage;

/// <summary>
/// The guild war member screens the guild war manager schedules behind a wait box: each closes
/// the wait box and opens its screen.
/// </summary>
public partial class CNetwork : Singleton<CNetwork>
{
    // Top margin of a ranking list board (the guild screens' border margin).
    private const float CONST_OFFSET_LIST_Y = 87f;

    // Writes the member list of a guild war side to the log.
    public void MakeOutputGuildMemberList(List<GuildMemberListData> memberList)
    {
        foreach (GuildMemberListData member in memberList)
        {
            Singleton<LogManager>.Instance.Log("GuildWar Member[" + member.m_nHubUniqueId + " " + member.m_strLoginId + " Point:" + member.m_nGuildWarPoint + "]");
        }
    }

    // The war's state (UI_GuildWar.RefreshState asks it): an open war board is built again for it, asking first for
    // what the state shows (ResetMemberListAndUI); a board still sliding in does so when it is open.
    public void OnGameAnsGuildWarState(object o, CPacketWrapper packet)
    {
        sGAME_ANS_GUILD_WAR_STATE recvPacket = new sGAME_ANS_GUILD_WAR_STATE(OnError);
        recvPacket.ParseByteStream(ref packet.data);
        Singleton<GuildWarMgr>.Instance.mRefresh = false;

        if (recvPacket.ack == 1)
        {
            Singleton<GuildWarMgr>.Instance.m_eGuildWarState = (eGUILDWAR_STATE)recvPacket.guildWarState;
            Singleton<GuildWarMgr>.Instance.mGuildWarCurrentID = recvPacket.guildWarId;
            Singleton<GuildWarMgr>.Instance.mGuildWarCurrentRound = recvPacket.guildWarRound;
            if (Singleton<GuildWarMgr>.Instance.m_GuildWarUiInstance != null && !Singleton<GuildWarMgr>.Instance.m_GuildWarUiInstance.IsAni())
            {
                Singleton<GuildWarMgr>.Instance.m_GuildWarUiInstance.ResetMemberListAndUI();
            }
        }
        else
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(recvPacket, recvPacket.err), ConstEHeader.EHTYPE.EH_NULL);
        }
    }

    // My guild's list shows in the guild war screen.
    public void OpenGuildWarMyMemberList()
    {
        CUtil.Instance.RemoveWaitState();
        if (Singleton<GuildWarMgr>.Instance.m_GuildWarUiInstance != null)
        {
            Singleton<GuildWarMgr>.Instance.m_GuildWarUiInstance.ResetUI();
        }
    }

    public void OpenGuildWarMyMemberListPopup()
    {
        CUtil.Instance.RemoveWaitState();
        Singleton<GuildWarMgr>.Instance.mGuildWarMemberInfoPopup = new UI_GuildWarMemberInfo(GuiManager.Instance.Canvas);
    }

    // The opponent's members listed on the war board's opponent page, under its column titles (the member window
    // lists our own and the board closes it on that page).
    public void OpenGuildWarOpponentMemberList()
    {
        CUtil.Instance.RemoveWaitState();
        UI_GuildWar guildWar = Singleton<GuildWarMgr>.Instance.m_GuildWarUiInstance;
        if (guildWar != null && guildWar.mGuildWarBase != null)
        {
            Singleton<GuildWarMgr>.Instance.m_MemberListCtrl = new UI_GuildMemberListCtrl(guildWar.mGuildWarBase, TextureMgr.AlignOPT.LEFT_TOP, 0f, 95f, 900f, 340f, false, true);
        }
    }

    // A player not registered for the guild war is taken off its list.
    public void OpenWithGuildwarListDelete()
    {
        CUtil.Instance.RemoveWaitState();
        GAME_REQ_GUILD_WAR_MEMBER_OUT();
    }
}
