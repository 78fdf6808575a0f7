/*
 * Sends guild requests and handles the server's guild answers on the client. Each request fills a
 * packet and writes it to m_CClient. Each answer handler parses the packet, checks ack, and on 1
 * updates the GuildManager singleton and refreshes any guild screen that is open; any other ack
 * shows an OK box built from the packet and its err code. Create, join and leave call
 * SetBlockReservation with a number and true before sending, and their answer handlers call
 * SetBlockReservation(false) first. A master change answer sends the my-guild-info request again,
 * so its result arrives through OnGameAnsMyGuildInfo.
 */
using System;
using Interface;
using NetMessage;

public partial class CNetwork : Singleton<CNetwork>
{
    #region 내 길드 정보
    /// <summary>
    /// The request carries no fields. OnGameAnsGuildMasterChange also calls it to reload the
    /// player's guild after a master change.
    /// </summary>
    public void GAME_REQ_MY_GUILD_INFO()
    {
        sGAME_REQ_MY_GUILD_INFO kPacket = new sGAME_REQ_MY_GUILD_INFO(OnError);
        kPacket.MakeByteStream(m_CClient);
    }

    public void OnGameAnsMyGuildInfo(object o, CPacketWrapper packet)
    {
        sGAME_ANS_MY_GUILD_INFO kPacket = new sGAME_ANS_MY_GUILD_INFO(OnError);
        kPacket.ParseByteStream(ref packet.data);

        // Success goes through SetMyGuild, so an answer whose guild id is 0 clears the player's
        // guild rather than storing an empty one.
        if (kPacket.ack == 1)
        {
            SetMyGuild(kPacket.guildInfo, kPacket.myGuildMemberInfo);
            RefreshGuildMenu();
        }
        else
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(kPacket, kPacket.err), ConstEHeader.EHTYPE.Acceptable, null);
        }
    }
    #endregion

    #region 길드 생성
    public void GAME_REQ_GUILD_CREATE(string guildName, int emblemId, byte languageCode)
    {
        // The block reservation is set before the packet is built, and OnGameAnsGuildCreate
        // releases it whatever the ack is.
        SetBlockReservation(22400, true);
        sGAME_REQ_GUILD_CREATE kPacket = new sGAME_REQ_GUILD_CREATE(OnError);
        char[] name = guildName.ToCharArray();
        // The name is cut to the packet's fixed buffer. With a 20-char buffer and a 25-char name,
        // only the first 20 chars are copied. An empty name copies nothing.
        Array.Copy(name, kPacket.guildName, Math.Min(name.Length, kPacket.guildName.Length));
        kPacket.emblemId = emblemId;
        kPacket.languageCode = languageCode;
        kPacket.MakeByteStream(m_CClient);
    }

    /// <summary>
    /// The new guild becomes the player's, and the guild menu shows it.
    /// </summary>
    public void OnGameAnsGuildCreate(object o, CPacketWrapper packet)
    {
        // Released before parsing, so a failed create releases it too.
        SetBlockReservation(false);
        sGAME_ANS_GUILD_CREATE kPacket = new sGAME_ANS_GUILD_CREATE(OnError);
        kPacket.ParseByteStream(ref packet.data);

        if (kPacket.ack == 1)
        {
            SetMyGuild(kPacket.guildInfo, kPacket.myGuildMemberInfo);
            RefreshGuildMenu();
        }
        else
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(kPacket, kPacket.err), ConstEHeader.EHTYPE.Acceptable, null);
        }
    }
    #endregion

    #region 길드 가입
    public void GAME_REQ_GUILD_JOIN(int guildUniqueId)
    {
        // Same set and release pairing as create, but with its own number; OnGameAnsGuildJoin
        // releases it.
        SetBlockReservation(22401, true);
        sGAME_REQ_GUILD_JOIN kPacket = new sGAME_REQ_GUILD_JOIN(OnError);
        kPacket.guildUniqueId = guildUniqueId;
        kPacket.MakeByteStream(m_CClient);
    }

    /// <summary>
    /// The guild asked to join becomes the player's, waiting for the master's approval.
    /// </summary>
    public void OnGameAnsGuildJoin(object o, CPacketWrapper packet)
    {
        // Released before the ack check, so a refused join also releases the reservation.
        SetBlockReservation(false);
        sGAME_ANS_GUILD_JOIN kPacket = new sGAME_ANS_GUILD_JOIN(OnError);
        kPacket.ParseByteStream(ref packet.data);

        if (kPacket.ack == 1)
        {
            SetMyGuild(kPacket.guildInfo, kPacket.myGuildMemberInfo);
            RefreshGuildMenu();
        }
        else
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(kPacket, kPacket.err), ConstEHeader.EHTYPE.Acceptable, null);
        }
    }
    #endregion

    #region 길드 탈퇴
    public void GAME_REQ_GUILD_LEAVE(int guildUniqueId)
    {
        // The id of the guild being left goes with the request; OnGameAnsGuildLeave releases the
        // reservation.
        SetBlockReservation(22402, true);
        sGAME_REQ_GUILD_LEAVE kPacket = new sGAME_REQ_GUILD_LEAVE(OnError);
        kPacket.guildUniqueId = guildUniqueId;
        kPacket.MakeByteStream(m_CClient);
    }

    /// <summary>
    /// The player has no guild any more.
    /// </summary>
    public void OnGameAnsGuildLeave(object o, CPacketWrapper packet)
    {
        // Released before parsing, as in the create and join handlers.
        SetBlockReservation(false);
        sGAME_ANS_GUILD_LEAVE kPacket = new sGAME_ANS_GUILD_LEAVE(OnError);
        kPacket.ParseByteStream(ref packet.data);

        if (kPacket.ack == 1)
        {
            // The three fields are cleared directly instead of through SetMyGuild, because the
            // member list must be emptied too. The guild list and recommend lists are left as they
            // are.
            Singleton<GuildManager>.Instance.guildInfo = null;
            Singleton<GuildManager>.Instance.myGuildMemberInfo = null;
            Singleton<GuildManager>.Instance.mGuildMemberList.Clear();
            RefreshGuildMenu();
        }
        else
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(kPacket, kPacket.err), ConstEHeader.EHTYPE.Acceptable, null);
        }
    }
    #endregion

    #region 길드 마스터 변경
    /// <summary>
    /// Unlike create, join and leave, no block reservation is set here. hubUniqueId is the same
    /// kind of id the member list keeps in m_nHubUniqueId.
    /// </summary>
    public void GAME_REQ_GUILD_MASTER_CHANGE(int guildUniqueId, long hubUniqueId)
    {
        sGAME_REQ_GUILD_MASTER_CHANGE kPacket = new sGAME_REQ_GUILD_MASTER_CHANGE(OnError);
        kPacket.guildUniqueId = guildUniqueId;
        kPacket.hubUniqueId = hubUniqueId;
        kPacket.MakeByteStream(m_CClient);
    }

    /// <summary>
    /// The master change mode ends, and the player's own place in the guild is fetched again.
    /// </summary>
    public void OnGameAnsGuildMasterChange(object o, CPacketWrapper packet)
    {
        sGAME_ANS_GUILD_MASTER_CHANGE kPacket = new sGAME_ANS_GUILD_MASTER_CHANGE(OnError);
        kPacket.ParseByteStream(ref packet.data);

        // Cleared before ack is read, so both success and failure end the master change mode.
        Singleton<GuildManager>.Instance.mChangeMasterMode = false;
        if (kPacket.ack == 1)
        {
            // The answer's own data isn't used. On success a fresh my-guild-info request is sent,
            // and the menu refreshes when that answer comes.
            GAME_REQ_MY_GUILD_INFO();
        }
        else
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(kPacket, kPacket.err), ConstEHeader.EHTYPE.Acceptable, null);
        }
    }
    #endregion

    #region 길드 정보
    /// <summary>
    /// The guild searched for opens in its info window.
    /// </summary>
    public void OnGameAnsGuildInfo(object o, CPacketWrapper packet)
    {
        sGAME_ANS_GUILD_INFO kPacket = new sGAME_ANS_GUILD_INFO(OnError);
        kPacket.ParseByteStream(ref packet.data);

        if (kPacket.ack == 1)
        {
            // Stored before the window is built, so the last guild looked at stays in the manager
            // after the window closes.
            Singleton<GuildManager>.Instance.mLastSelectedGuild = kPacket.guildInfo;
            // The window object is made here and not kept in any field of this class.
            new UI_GuildInfo(GuiManager.Instance.Canvas, kPacket.guildInfo);
        }
        else
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(kPacket, kPacket.err), ConstEHeader.EHTYPE.Acceptable, null);
        }
    }
    #endregion

    #region 길드 리스트
    public void OnGameAnsGuildList(object o, CPacketWrapper packet)
    {
        sGAME_ANS_GUILD_LIST kPacket = new sGAME_ANS_GUILD_LIST(OnError);
        kPacket.ParseByteStream(ref packet.data);

        if (kPacket.ack == 1)
        {
            // The first page starts the list again; later pages add to it.
            if (kPacket.listSeq == 0)
            {
                Singleton<GuildManager>.Instance.mGuildList.Clear();
            }
            // Entries are read up to count, not the array's length. A page with listSeq 1 and
            // count 10 appends 10 guilds after the earlier pages.
            for (int i = 0; i < kPacket.count; i++)
            {
                Singleton<GuildManager>.Instance.mGuildList.Add(kPacket.guildList[i]);
            }
            // guildCount comes from the server and is kept apart from mGuildList, which only holds
            // the pages received so far.
            Singleton<GuildManager>.Instance.mGuildCount = kPacket.guildCount;

            if (UI_GuildListBoard.Instance != null)
            {
                // The board gets listSeq so it can tell which page just arrived. If the board
                // isn't open, the data is still stored.
                UI_GuildListBoard.Instance.ResetList(kPacket.listSeq);
            }
        }
        else
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(kPacket, kPacket.err), ConstEHeader.EHTYPE.Acceptable, null);
        }
    }
    #endregion

    #region 길드 멤버 리스트
    public void OnGameAnsGuildMemberList(object o, CPacketWrapper packet)
    {
        sGAME_ANS_GUILD_MEMBER_LIST kPacket = new sGAME_ANS_GUILD_MEMBER_LIST(OnError);
        kPacket.ParseByteStream(ref packet.data);

        if (kPacket.ack == 1)
        {
            // Unlike the paged guild list, each answer replaces the whole member list.
            Singleton<GuildManager>.Instance.mGuildMemberList.Clear();
            for (int i = 0; i < kPacket.count; i++)
            {
                // Each wire record is copied field by field into a new GuildMemberListData. Only
                // guildWarJoin changes type: any nonzero value becomes true.
                GUILDMEMBERINFO info = kPacket.memberInfo[i];
                GuildMemberListData member = new GuildMemberListData();
                member.m_nHubUniqueId = info.hubUniqueId;
                member.m_strLoginId = info.loginId;
                member.m_btGrade = info.grade;
                member.m_btGuildGrade = info.guildGrade;
                member.m_btLevel = info.level;
                member.m_nIconId = info.iconId;
                member.m_nFame = info.fame;
                member.m_nWeeklyFame = info.weeklyFame;
                member.m_nLastWeekRank = info.lastWeekRank;
                member.m_bIsJoinGuildWar = (info.guildWarJoin != 0);
                Singleton<GuildManager>.Instance.mGuildMemberList.Add(member);
            }

            if (UI_GuildMain.Instance != null)
            {
                // Only the member list board is rebuilt, and only when GetBorder returns one;
                // other boards keep what they show.
                UI_GuildMemberListBoard board = UI_GuildMain.Instance.GetBorder<UI_GuildMemberListBoard>();
                if (board != null)
                {
                    board.ResetList();
                }
            }
        }
        else
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(kPacket, kPacket.err), ConstEHeader.EHTYPE.Acceptable, null);
        }
    }
    #endregion

    #region 추천 길드 리스트
    public void OnGameAnsRecommendGuildList(object o, CPacketWrapper packet)
    {
        sGAME_ANS_RECOMMEND_GUILD_LIST kPacket = new sGAME_ANS_RECOMMEND_GUILD_LIST(OnError);
        kPacket.ParseByteStream(ref packet.data);

        if (kPacket.ack == 1)
        {
            // Empty slots carry guild id 0.
            Singleton<GuildManager>.Instance.mRecommendList.Clear();
            foreach (GUILDLISTINFO guild in kPacket.recommendGuildList)
            {
                if (guild.guildUniqueId != 0)
                    Singleton<GuildManager>.Instance.mRecommendList.Add(guild);
            }
            // The scout list and its time list are parallel. Both are cleared together and filled
            // under the same check, so index i in one matches index i in the other. Slots with ids
            // [5, 0, 9] give ids [5, 9] and the dates from slots 0 and 2.
            Singleton<GuildManager>.Instance.mGuildScoutList.Clear();
            Singleton<GuildManager>.Instance.mGuildScroutListTime.Clear();
            for (int i = 0; i < kPacket.scoutGuild.Length; i++)
            {
                if (kPacket.scoutGuild[i].guildUniqueId != 0)
                {
                    Singleton<GuildManager>.Instance.mGuildScoutList.Add(kPacket.scoutGuild[i]);
                    Singleton<GuildManager>.Instance.mGuildScroutListTime.Add(kPacket.recvScoutDate[i]);
                }
            }

            // Needs both the main guild screen and its border. Otherwise only the manager's lists
            // change.
            if (UI_GuildMain.Instance != null && UI_GuildMain.Instance.mGuildBorder != null)
            {
                UI_GuildMain.Instance.mGuildBorder.Refresh();
            }
        }
        else
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(kPacket, kPacket.err), ConstEHeader.EHTYPE.Acceptable, null);
        }
    }
    #endregion

    #region 길드 상점
    /// <summary>
    /// What the guild bought of each good (its shop index and count): the buys left of each; the shop
    /// opens with them when it was asked to open (GAME_REQ_GUILD_SHOP_INFO's flag), else the open shop shows them.
    /// </summary>
    public void OnGameAnsGuildShopInfo(object o, CPacketWrapper packet)
    {
        sGAME_ANS_GUILD_SHOP_INFO kPacket = new sGAME_ANS_GUILD_SHOP_INFO(OnError);
        kPacket.ParseByteStream(ref packet.data);

        if (kPacket.ack == 1)
        {
            GuildManager manager = Singleton<GuildManager>.Instance;
            // The reset comes first, so a good missing from the answer keeps whatever count
            // ResetGuildShopRemainCount gives it rather than a stale one.
            manager.ResetGuildShopRemainCount();
            // Entries are read up to guildShopInfoCount, not the array's length.
            for (int i = 0; i < kPacket.guildShopInfoCount; i++)
            {
                SetGuildShopBought(kPacket.guildShopInfo[i]);
            }
            // A shop screen is pushed only when m_bOpenGuildShop is set and none is open. An open
            // shop is refreshed instead. With the flag clear and no shop open, only the data
            // changes.
            if (m_bOpenGuildShop && manager.m_CurrentGuildShopBaseUI == null)
            {
                manager.m_CurrentGuildShopBaseUI = UIManager.Instance.Push<GuildShopBase>("Guild/GuildShop", false, false);
            }
            else if (manager.m_CurrentGuildShopBaseUI != null)
            {
                manager.m_CurrentGuildShopBaseUI.OnReflesh();
            }
        }
        else
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(kPacket, kPacket.err), ConstEHeader.EHTYPE.Acceptable, null);
        }
    }

    public void GAME_REQ_GUILD_SHOP_BUY(int shopIndex)
    {
        sGAME_REQ_GUILD_SHOP_BUY kPacket = new sGAME_REQ_GUILD_SHOP_BUY(OnError);
        // No block reservation is set. The answer arrives in OnGameAnsGuildShopBuy.
        kPacket.shopIndex = shopIndex;
        kPacket.MakeByteStream(m_CClient);
    }

    /// <summary>
    /// The good bought and how many of it the guild has bought: its buys left, which the open shop shows.
    /// </summary>
    public void OnGameAnsGuildShopBuy(object o, CPacketWrapper packet)
    {
        sGAME_ANS_GUILD_SHOP_BUY kPacket = new sGAME_ANS_GUILD_SHOP_BUY(OnError);
        kPacket.ParseByteStream(ref packet.data);

        if (kPacket.ack == 1)
        {
            // Only the bought good is updated; every other good keeps its count.
            SetGuildShopBought(kPacket.guildShopBoughtInfo);
            if (Singleton<GuildManager>.Instance.m_CurrentGuildShopBaseUI != null)
            {
                Singleton<GuildManager>.Instance.m_CurrentGuildShopBaseUI.OnReflesh();
            }
        }
        else
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(kPacket, kPacket.err), ConstEHeader.EHTYPE.Acceptable, null);
        }
    }

    /// <summary>
    /// The day's guild missions: each mission done (its id and count) is a node of the mission path, its goal and
    /// title those of the guild data's mission; the answer opens the mission screen (GuildMissionBase,
    /// UIPrefab/Guild/GuildMission) when GAME_REQ_GUILD_MISSION_INFO was asked to open it.
    /// </summary>
    public void OnGameAnsGuildMissionInfo(object o, CPacketWrapper packet)
    {
        sGAME_ANS_GUILD_MISSION_INFO kPacket = new sGAME_ANS_GUILD_MISSION_INFO(OnError);
        kPacket.ParseByteStream(ref packet.data);

        if (kPacket.ack == 1)
        {
            GuildManager manager = Singleton<GuildManager>.Instance;
            manager.m_nGuildMissionMemberCount = kPacket.memberMaxCount;
            // The mission list is rebuilt on each answer.
            manager.m_ListGuildMissionData.Clear();
            foreach (GUILD_MISSION_INFO info in kPacket.guildMissionInfo)
            {
                // A mission id with no entry in m_ListGuildMissionComplteInfo is skipped, so it
                // never shows.
                GuildMissionCompleteInfo mission = manager.m_ListGuildMissionComplteInfo.Find(rx => rx.m_nMissionIndex == info.missionId);
                if (mission == null)
                    continue;
                GuildMissionData data = new GuildMissionData();
                // Group and index both take the mission id.
                data.m_nMissionGroup = data.m_nMissionIndex = info.missionId;
                data.m_nMissionSuccessCount = info.completeCount;
                // The success limit and the complete count both come from the stored mission
                // entry, not from the packet.
                data.m_nMissionMaxSuccessCount = data.m_nMissionCompleteCount = mission.m_nMissionCompleteCount;
                data.m_strMissionTitle = mission.m_strMissionTitleKey;
                // recvReward is one flag for the whole answer, copied onto every mission.
                data.m_bRcvReward = kPacket.recvReward != 0;
                manager.m_ListGuildMissionData.Add(data);
            }
            // Same open-or-refresh rule as the shop, driven by m_bOpenGuildMission.
            if (m_bOpenGuildMission && manager.m_CurrentGuildMissionBaseUI == null)
            {
                manager.m_CurrentGuildMissionBaseUI = UIManager.Instance.Push<GuildMissionBase>("Guild/GuildMission", false, false);
            }
            else if (manager.m_CurrentGuildMissionBaseUI != null)
            {
                manager.m_CurrentGuildMissionBaseUI.OnReflesh();
            }
        }
        else
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(kPacket, kPacket.err), ConstEHeader.EHTYPE.Acceptable, null);
        }
    }

    // A bought info's item is the good's shop index (the index GAME_REQ_GUILD_SHOP_BUY asks for).
    private void SetGuildShopBought(GUILD_SHOP_BOUGHT_INFO info)
    {
        // A shop index with no matching GuildShopData is ignored.
        GuildShopData data = Singleton<GuildManager>.Instance.m_ListGuildShopData.Find(rx => rx.m_nShopIndex == info.itemId);
        if (data != null)
        {
            // Buys left are the max minus the bought count. A good with max 5 and 2 bought shows
            // 3.
            data.m_nRemainBuyCount = data.m_nMaxBuyCount - info.boughtCount;
        }
    }
    #endregion

    /// <summary>
    /// The player's own guild; a guild id of 0 means the player has none.
    /// </summary>
    private void SetMyGuild(GUILDINFO guildInfo, MYGUILDMEMBERINFO myGuildMemberInfo)
    {
        // Both fields hinge on the guild id. Member info is dropped when the id is 0, even if the
        // packet filled it.
        Singleton<GuildManager>.Instance.guildInfo = (guildInfo.guildUniqueId != 0) ? guildInfo : null;
        Singleton<GuildManager>.Instance.myGuildMemberInfo = (guildInfo.guildUniqueId != 0) ? myGuildMemberInfo : null;
    }

    /// <summary>
    /// The open guild menu builds its current board again from the guild manager.
    /// </summary>
    private void RefreshGuildMenu()
    {
        // Does nothing when the guild menu isn't open.
        if (UI_GuildMain.Instance != null)
        {
            // The menu's own mState is passed back, so the tab shown stays the same while its
            // board reloads.
            UI_GuildMain.Instance.GuildMenuTop.SetButtonState(UI_GuildMain.Instance.mState);
        }
    }
}
