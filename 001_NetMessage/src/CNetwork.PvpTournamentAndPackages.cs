/*
 * Sends requests to the game server and handles its replies for global notices, PvP tournaments,
 * limited and linked package shops, daily play bonuses and PvP round results. Each request method
 * fills a message object and serializes it onto m_CClient, and each handler parses the packet
 * bytes into the matching answer message. Most handlers then check ack or err, copy the results
 * into singleton managers, and open or refresh UI. Several handlers send the next request
 * themselves: tournament info leads to entry, entry leads to room join or schedule, room info
 * leads to room create, join or channel move, and a time bonus reward leads to a new daily bonus
 * request. State shared between these calls is kept in PVPTournamentMgr (ChannelMove,
 * ActSelectGameMode) and in LoginProcManager.m_sInviteLogin, so the order in which replies arrive
 * decides which branch each handler takes.
 */
using UnityEngine;
using System;
using System.Net.Sockets;

using Interface;
using static ConstEHeader;
using NetMessage;
using gs;

/// <summary>
/// 07-10-20
/// 실질적인 서버와의 연결 인터페이스
/// </summary>
public partial class CNetwork : Singleton<CNetwork>
{
	//----------------------------------------------------------------------------------
	// 글로벌 공지
	
	public void OnGameAnsGmsNotice(object o, CPacketWrapper packet)
	{
		sGAME_ANS_GMS_NOTICE msg = new sGAME_ANS_GMS_NOTICE(OnError);
		msg.ParseByteStream( ref packet.data );
		
		// On success the whole schedule is cleared before it is refilled, so each reply replaces
		// the previous notice list instead of adding to it.
		if( msg.ack == 1 ) {
			Singleton<GlobalNotice>.Instance.ClearNoticeSchedule();
			
			// Each entry in notiList becomes one schedule. An empty list leaves the schedule
			// cleared, and no notice display is started.
			for(int i=0; i<msg.notiList.Length; ++i) {
				GlobalNoticeSchedule InfoSchedule = new GlobalNoticeSchedule();

				InfoSchedule.m_bIsSystem = msg.notiList[ i ].system;
				// Start and end dates come as server time values and are converted through
				// TimeManager.SetTime before they are stored.
				InfoSchedule.m_StartTime = Singleton<TimeManager>.Instance.SetTime( msg.notiList[ i ].s_notiDate );
				InfoSchedule.m_EndTime = Singleton<TimeManager>.Instance.SetTime( msg.notiList[ i ].e_notiDate );
				InfoSchedule.m_nIndex = msg.notiList[ i ].notiIndex;
				// The notice text arrives as raw message data and becomes a string through
				// MakeString.
				InfoSchedule.m_strText = CUtilPlugin.Instance.MakeString(msg.notiList[ i ].notiText);
				InfoSchedule.m_fRepeat = msg.notiList[ i ].repeat;
				
				Singleton<GlobalNotice>.Instance.PushNoticeSchedule(InfoSchedule);
			}
			
			// The count is read back from the manager after the pushes, so display starts only if
			// this reply left at least one schedule in place.
			if( Singleton<GlobalNotice>.Instance.GetListGlobalNoticeSchedule().Count > 0 )
				Singleton<GlobalNotice>.Instance.StartGlobalNotice();
		}
		else {
			// On failure only an error box is shown, and the schedule that was already loaded is
			// not cleared.
			CUtil.Instance.CreateMessageBoxOK( Make_PacketErrorMessage(msg, msg.err), 
						EHTYPE.GAME_NETWORK_ERROR, null );
		}
	}

    //-------------------------------------------------------------------------------
    // PvP Tournament

    /// <summary>
    /// 대회 정보 리퀘스트
    /// SERVER RESPONE [OnGameAnsPvptournamentInfo()]
    /// </summary>
    public void GAME_REQ_PVPTOURNAMENT_INFO()
    {
        // The reservation is set before the message is serialized, so it is in place before any
        // reply can come back.
        SetBlockReservation(PROTOCOL.GAME_REQ_PVPTOURNAMENT_INFO, true);// 패킷 중첩 방지.

        sGAME_REQ_PVPTOURNAMENT_INFO msg = new sGAME_REQ_PVPTOURNAMENT_INFO(OnError);
        msg.MakeByteStream(m_CClient);
    }
    /// <summary>
    /// 대회 정보 결과
    /// </summary>
    public void OnGameAnsPvptournamentInfo(object o, CPacketWrapper packet)
    {
        sGAME_ANS_PVPTOURNAMENT_INFO msg = new sGAME_ANS_PVPTOURNAMENT_INFO(OnError);
        msg.ParseByteStream(ref packet.data);

        // Unlike the entry handler, this check does not return, so SetMyTournament and the
        // branches below still run after the error box is shown.
        if (0 != msg.err)
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(msg, msg.err), EHTYPE.GAME_NETWORK_ERROR, null);
            // If this info request was one step of a tournament channel move, the pending move
            // info is reset when an error comes back.
            if (Singleton<PVPTournamentMgr>.Instance.ChannelMove)
            {
                Singleton<LoginProcManager>.Instance.ResetChannelMoveInfo();
            }
        }

        // The tournament group from the reply is stored first, because the following checks and
        // the entry request depend on it.
        Singleton<PVPTournamentMgr>.Instance.SetMyTournament(msg.tournamentGroup);

        // During a channel move the next step is always the entry request. Its handler then joins
        // the room stored in m_sInviteLogin.
        if (Singleton<PVPTournamentMgr>.Instance.ChannelMove)
        {
            GAME_REQ_PVPTOURNAMENT_ENTRY();
        }
        // 결과창에 대한 처리로직.
        else if (Singleton<PVPTournamentMgr>.Instance.ActSelectGameMode == PVPTOURNAMENT_PLAY_STATE.PLAY_STATE_GAMEFINISH)
        {
            // After a tournament game has finished, entry is requested again only while
            // CheckOpenTournament still reports the tournament as open.
            if(Singleton<PVPTournamentMgr>.Instance.CheckOpenTournament())
                GAME_REQ_PVPTOURNAMENT_ENTRY();
        }
    }

    /// <summary>
    /// 대회 응시 하기
    /// SERVER RESPONE [OnGameAnsPvptournamentEntry()]
    /// </summary>
    public void GAME_REQ_PVPTOURNAMENT_ENTRY()
    {
        // This uses the same duplicate-send guard as the info request, keyed by the entry
        // protocol.
        SetBlockReservation(PROTOCOL.GAME_REQ_PVPTOURNAMENT_ENTRY, true);// 패킷 중첩 방지.

        sGAME_REQ_PVPTOURNAMENT_ENTRY msg = new sGAME_REQ_PVPTOURNAMENT_ENTRY(OnError);
        msg.MakeByteStream(m_CClient);
    }
    /// <summary>
    /// 대회 응시 하기 응답
    /// </summary>
    public void OnGameAnsPvptournamentEntry(object o, CPacketWrapper packet)
    {
        sGAME_ANS_PVPTOURNAMENT_ENTRY msg = new sGAME_ANS_PVPTOURNAMENT_ENTRY(OnError);
        msg.ParseByteStream(ref packet.data);

        // An error returns early. Grade, member count and ticket are not updated, and
        // ActSelectGameMode and m_blnBuyTicketRefresh are not reset at the end.
        if (0 != msg.err)
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(msg, msg.err), EHTYPE.GAME_NETWORK_ERROR, null);
            if (Singleton<PVPTournamentMgr>.Instance.ChannelMove)
            {
                Singleton<LoginProcManager>.Instance.ResetChannelMoveInfo();
            }
            return;
        }

        // roundIndex is cast directly to PVPTOURNAMENT_GRADE, so the server's round numbers must
        // match the enum values.
        Singleton<PVPTournamentMgr>.Instance.SetMyGrade((PVPTOURNAMENT_GRADE)msg.roundIndex);
        Singleton<PVPTournamentMgr>.Instance.EntryMemberCount = msg.GroupMemberCount;
        Singleton<PVPTournamentMgr>.Instance.SetMyTicket(msg.baseTicketCount);

        // The room-join path runs only when a channel move is pending and an invite destination
        // has been stored by OnGameAnsPvptournamentRoomInfo.
        if (Singleton<PVPTournamentMgr>.Instance.ChannelMove && Singleton<LoginProcManager>.Instance.m_sInviteLogin != null)
        {
            if (Singleton<LoginProcManager>.Instance.m_sInviteLogin == null)
                CUtil.Instance.CreateMessageBoxOK("m_sInviteLogin is null!!!", EHTYPE.GAME_NETWORK_ERROR, null);
            else
            {
                // The room join is sent before the tournament is looked up. The checks below only
                // decide whether SelectGameIndex is set or the channel-move info is reset.
                GAME_REQ_ROOM_JOIN();
                Tournament t = Singleton<DivisionManager>.Instance.GetTournament(Singleton<LoginProcManager>.Instance.m_sInviteLogin.m_nTournamentIndex);
                // Only a PVP tournament in FOURBALL or TOURN_FOURBALL mode keeps the invite's
                // tournament index as SelectGameIndex. A missing tournament, another type or
                // another mode resets the channel-move info.
                if(null != t && gs.Tournament.GAME_TYPE.PVP == t.m_eGameType)
                {
                    if(NetMessage.eGAME_MODE_.FOURBALL == t.m_eGameMode ||
                       NetMessage.eGAME_MODE_.TOURN_FOURBALL == t.m_eGameMode)
                    {
                        LobbyActionMgr.Instance.SelectGameIndex = Singleton<LoginProcManager>.Instance.m_sInviteLogin.m_nTournamentIndex;
                    }
                    else
                    {
                        Singleton<LoginProcManager>.Instance.ResetChannelMoveInfo();
                    }
                }
                else
                {
                    Singleton<LoginProcManager>.Instance.ResetChannelMoveInfo();
                }

            }
        }
        else if (Singleton<PVPTournamentMgr>.Instance.ActSelectGameMode == PVPTOURNAMENT_PLAY_STATE.PLAY_STATE_GAMEFINISH)
        {
			// After a finished game, a missing or closed tournament sends "notmove" to the
			// select-tournament UI event instead of requesting the schedule.
			if(Singleton<PVPTournamentMgr>.Instance.CurrentTournament == null ||
				Singleton<PVPTournamentMgr>.Instance.CheckOpenTournament() == false )
			{
				// 이벤트 기간이 지나 오픈하지 않으면. 팝업띄우지 않는다.
				CSceneMgr.Instance.UIEvent(EHTYPE.GAME_SELECT_TOURNAMENT, "notmove");
			}
			else
			{
				// When the tournament is still open, the schedule is requested next, and its
				// handler rebuilds the tournament window.
				Singleton<CNetwork>.Instance.GAME_REQ_PVPTOURNAMENT_SCHEDULE();
			}
        }
		else if( Singleton<PVPTournamentMgr>.Instance.m_blnBuyTicketRefresh == false )
		{
			// The enter window is pushed only for a plain entry, not when this reply was triggered
			// by a ticket purchase refresh.
			UIManager.Instance.Push<UI_PVPTournament_Enter>("Tournament/Tournament 1", false, false);
		}
		
        // Both flags are reset on every successful reply, whichever branch ran, so the next entry
        // reply starts from the default state. ChannelMove itself is not cleared here.
        Singleton<PVPTournamentMgr>.Instance.ActSelectGameMode = PVPTOURNAMENT_PLAY_STATE.PLAY_STATE_NONE;
		Singleton<PVPTournamentMgr>.Instance.m_blnBuyTicketRefresh = false;
    }

    /// <summary>
    /// 대회 스케쥴 리퀘스트
    /// SERVER RESPONE [OnGameAnsPvptournamentSchedule()]
    /// </summary>
    public void GAME_REQ_PVPTOURNAMENT_SCHEDULE()
    {
        SetBlockReservation(PROTOCOL.GAME_REQ_PVPTOURNAMENT_SCHEDULE, true);// 패킷 중첩 방지.

        sGAME_REQ_PVPTOURNAMENT_SCHEDULE msg = new sGAME_REQ_PVPTOURNAMENT_SCHEDULE(OnError);
        msg.MakeByteStream(m_CClient);
    }
    /// <summary>
    /// 대회 스케쥴 결과
    /// </summary>
    public void OnGameAnsPvptournamentSchedule(object o, CPacketWrapper packet)
    {
        sGAME_ANS_PVPTOURNAMENT_SCHEDULE msg = new sGAME_ANS_PVPTOURNAMENT_SCHEDULE(OnError);
        msg.ParseByteStream(ref packet.data);

        // The error box does not stop processing, so the record and rival names below are still
        // applied from the parsed message.
        if (0 != msg.err)
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(msg, msg.err), EHTYPE.GAME_NETWORK_ERROR, null);
        }

        Singleton<PVPTournamentMgr>.Instance.SetRecord(msg.preTournamentRound, msg.BestTournamentRound, msg.winCount);

        // Entry i of roundInfo is stored as the rival for grade i + 1. For example, roundInfo[0]
        // sets the rival for grade value 1, and roundInfo[2] sets it for grade value 3.
        for(Int16 i = 0; i < msg.roundInfo.Length; i++)
        {
            String strName = CUtilPlugin.Instance.MakeString(msg.roundInfo[i].opponentName);
            Singleton<PVPTournamentMgr>.Instance.SetRecordRival((PVPTOURNAMENT_GRADE)(i + 1), strName);
        }

        // Next overlay the window.
        GuiManager.Instance.Canvas.DestroyAll();

        if (null == Singleton<PVPTournamentMgr>.Instance.SelectedRound)
        {
            return;
        }

        // The new window is attached to the canvas through its constructor, so the returned object
        // is not stored.
        new UI_PVPTournamentBase(GuiManager.Instance.Canvas);
    }

    // Pvp Tournament
    //----------------------------------------------------------------------------------------
    /// <summary>
    /// 대회 룸입장(PVP_TOURNAMENT_2)
    /// SERVER RESPONE [OnGameAnsPvptournamentRoomInfo()]
    /// </summary>
    public void GAME_REQ_PVPTOURNAMENT_ROOM_INFO()
    {
        // This request sets no block reservation, unlike the other tournament requests in this
        // file.
        sGAME_REQ_PVPTOURNAMENT_ROOM_INFO msg = new sGAME_REQ_PVPTOURNAMENT_ROOM_INFO(OnError);
        msg.MakeByteStream(m_CClient);
    }

    /// <summary>
    /// 대회 룸입장(PVP_TOURNAMENT_2)
    /// </summary>
    public void OnGameAnsPvptournamentRoomInfo(object o, CPacketWrapper packet)
    {
        sGAME_ANS_PVPTOURNAMENT_ROOM_INFO msg = new sGAME_ANS_PVPTOURNAMENT_ROOM_INFO(OnError);
        msg.ParseByteStream(ref packet.data);

        if (0 != msg.err)
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(msg, msg.err), EHTYPE.GAME_NETWORK_ERROR, null);
        }

        // ack == 1 is the success gate. The channelIndex value then chooses between entering a
        // room directly and moving to another channel.
        if (1 == msg.ack)
        {
            #region Traning Board PVP Tournament
            // A channelIndex of -1 keeps the player on the current channel, with no channel move.
            // A negative roomIndex then creates a room for the tournament, and any other value
            // joins that room.
            if (-1 == msg.channelIndex)
            {
                LobbyActionMgr.Instance.SelectGameIndex = msg.tournamentIndex;
                if (0 > msg.roomIndex)
                {
                    Singleton<CNetwork>.Instance.GAME_REQ_ROOM_CREATE(msg.tournamentIndex, 1, 0, 0);
                }
                else
                {
					// roomIndex is narrowed to short for the join request.
					Singleton<CNetwork>.Instance.GAME_REQ_ROOM_JOIN((short)msg.roomIndex);
                }
            }
            #endregion
            #region Channel Move PVP Tournament
            else
            {
                // For another channel, the destination is stored as a fresh accepted InviteLogIn.
                // The info and entry handlers above read it once ChannelMove is set.
                Singleton<LoginProcManager>.Instance.m_sInviteLogin = new InviteLogIn();
                Singleton<LoginProcManager>.Instance.m_sInviteLogin.m_nTournamentIndex = msg.tournamentIndex;
                // The same reply values are cast to different widths: roomIndex to ushort here,
                // channelIndex to sbyte for the invite, and to byte for the move request.
                Singleton<LoginProcManager>.Instance.m_sInviteLogin.m_shRoomIndex = (ushort)msg.roomIndex;
                Singleton<LoginProcManager>.Instance.m_sInviteLogin.m_byChannelIndex = (sbyte)msg.channelIndex;
                Singleton<LoginProcManager>.Instance.m_sInviteLogin.m_bAccept = true;
                LobbyActionMgr.Instance.SelectGameIndex = msg.tournamentIndex;
                Singleton<CNetwork>.Instance.GAME_REQ_CHANNEL_MOVE((byte)msg.channelIndex);
                // ChannelMove is set after the move request is sent. It makes later tournament
                // info and entry replies follow the channel-move branches.
                Singleton<PVPTournamentMgr>.Instance.ChannelMove = true;
            }
            #endregion
        }
        else // fail
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(msg, msg.err), EHTYPE.GAME_NETWORK_ERROR, null);
        }
    }

    //-------------------------------------------------------------------------------
    // Package Expansion

    public void GAME_REQ_PACKAGE_LIMIT_INFO()
    {
        sGAME_REQ_PACKAGE_LIMIT_INFO msg = new sGAME_REQ_PACKAGE_LIMIT_INFO(OnError);
        msg.MakeByteStream(m_CClient);
    }

    public void OnGameAnsPackageLimitInfo(object o, CPacketWrapper packet)
    {
        sGAME_ANS_PACKAGE_LIMIT_INFO msg = new sGAME_ANS_PACKAGE_LIMIT_INFO(OnError);
        msg.ParseByteStream(ref packet.data);

        if (1 == msg.ack) // 성공
        {
            // The whole limited-package list and its count are handed to PackageExpansionManager
            // before any shop UI is rebuilt, so the rebuilt controls read the new data.
            Singleton<PackageExpansionManager>.Instance.SetListLimitPackgeInfo(msg.limitPackageList, msg.count);

            // The package shop is notified only when a PackageMananger instance exists.
            if(null != Singleton<PackageMananger>.Instance)
                Singleton<PackageMananger>.Instance.PackageShopAns(PackageSet.ePackageType.LIMITED);
            
            // When the limited list was opened from the golf shop while that state is active, the
            // right border panel is rebuilt. The old one is closed, destroyed and set to null
            // first, so only one panel exists at a time.
            if (Singleton<PackageExpansionManager>.Instance.mOpeneShopPosition == eShopPosition.SHOP && CEngine.Instance.GAMESTATE == eGAMESTATE.GAMESTATE_GOLFSHOP)
            {
                if (UI_GolfShopShop.Instance.mUI_ShopRightBorder != null)
                {
                    UI_GolfShopShop.Instance.mUI_ShopRightBorder.CloseBoarder();
                    UI_GolfShopShop.Instance.mUI_ShopRightBorder.Destroy(false);
                    UI_GolfShopShop.Instance.mUI_ShopRightBorder = null;
                }

                UI_GolfShopShop.Instance.mUI_ShopRightBorder = new UI_ShopRightBorder(UI_GolfShopShop.Instance, TextureMgr.AlignOPT.CENTER_TOP, 206.0f, CONST_OFFSET_LIST_Y, 50);
            }
            else
            {
                // In any other case the limited shop list is rebuilt only if that shop is open. An
                // existing list first has its children removed and its UI reset, and both paths
                // then create the list with the same layout.
                if (UI_LimitedShopBase.Instance != null)
                {
                    if(UI_LimitedShopPopup.Instance.mLimitedGoodsListCtrl != null)
                    {
                        UI_LimitedShopPopup.Instance.DelChild();
                        UI_LimitedShopPopup.Instance.ResetUI();
                        UI_LimitedShopPopup.Instance.mLimitedGoodsListCtrl = new UI_LimitedShopGoodsListCtrl(UI_LimitedShopPopup.Instance, TextureMgr.AlignOPT.CENTER_TOP, 0.0f, 75.0f, 890.0f, 500.0f);
                    }
                    else
                    {
                        UI_LimitedShopPopup.Instance.mLimitedGoodsListCtrl = new UI_LimitedShopGoodsListCtrl(UI_LimitedShopPopup.Instance, TextureMgr.AlignOPT.CENTER_TOP, 0.0f, 75.0f, 890.0f, 500.0f);
                    }
                }
            }

            // The UI refresh runs on every successful reply, whether or not a shop control was
            // rebuilt.
            UIManager.Instance.OnReflesh();
        }
        else
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(msg, msg.err), EHTYPE.GAME_NETWORK_ERROR, null);
        }
    }

    public void GAME_REQ_PACKAGE_LINK_INFO()
    {
        sGAME_REQ_PACKAGE_LINK_INFO msg = new sGAME_REQ_PACKAGE_LINK_INFO(OnError);
        msg.MakeByteStream(m_CClient);
    }

    public void OnGameAnsPackageLinkInfo(object o, CPacketWrapper packet)
    {
        sGAME_ANS_PACKAGE_LINK_INFO msg = new sGAME_ANS_PACKAGE_LINK_INFO(OnError);
        msg.ParseByteStream(ref packet.data);

        if (1 == msg.ack)
        {
            // The active level is one past the last level bought. For example, lastBuyLevel 2
            // gives active level 3.
            Singleton<PackageExpansionManager>.Instance.m_nLinkShopActiveLevel = msg.linkInfo.lastBuyLevel + 1;
            Singleton<PackageExpansionManager>.Instance.m_nLinkShopLastBuyingLevel = msg.linkInfo.lastBuyLevel;

            // The levels above are already stored when a set ID mismatch shows the not-for-sale
            // message and returns. The buy time and remaining count are then left unchanged.
            if (Singleton<PackageExpansionManager>.Instance.m_nLinkShopSetID != msg.linkInfo.setId)
            {
                CUtil.Instance.CreateMessageBoxOK(Singleton<LocalizedMgr>.Instance.GetLocalText("NERR_NOT_SELL_ITEM"), EHTYPE.GAME_NETWORK_ERROR, null);
                return;
            }

            Singleton<PackageExpansionManager>.Instance.m_LinkLastBuyTime = Singleton<TimeManager>.Instance.SetTime(msg.linkInfo.lastBuyTime);
            // The remaining count is the configured maximum minus the server's InitCount. For
            // example, a maximum of 5 and an InitCount of 2 give 3.
            Singleton<PackageExpansionManager>.Instance.m_nLinkRemainCount = Singleton<PackageExpansionManager>.Instance.m_nLinkMaxBuyingAbleCount - msg.linkInfo.InitCount;
            
            // The link-pack list is rebuilt only while that shop window exists, clearing the old
            // list first when there is one.
            if (UI_LinkPackShopBase.Instance != null)
            {
				if(UI_LinkPackShopPopup.Instance.mLinkPackGoodsListCtrl != null)
				{
	                UI_LinkPackShopPopup.Instance.DelChild();
	                UI_LinkPackShopPopup.Instance.ResetUI();
	                UI_LinkPackShopPopup.Instance.mLinkPackGoodsListCtrl = new UI_LinkPackShopListCtrl(UI_LinkPackShopPopup.Instance, TextureMgr.AlignOPT.CENTER_TOP, 0.0f, 80.0f, 890.0f, 370.0f);
				}
				else
				{
	                UI_LinkPackShopPopup.Instance.mLinkPackGoodsListCtrl = new UI_LinkPackShopListCtrl(UI_LinkPackShopPopup.Instance, TextureMgr.AlignOPT.CENTER_TOP, 0.0f, 80.0f, 890.0f, 370.0f);
				}
            }
        }
        else
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(msg, msg.err), EHTYPE.GAME_NETWORK_ERROR, null);
        }
    }

    public void GAME_REQ_PACKAGE_LIMIT_STOCK(int aShopID)
    {
        sGAME_REQ_PACKAGE_LIMIT_STOCK msg = new sGAME_REQ_PACKAGE_LIMIT_STOCK(OnError);
        // The shop ID is set before serialization, and the reply returns it in limitPackageInfo.
        msg.shopId = aShopID;

        msg.MakeByteStream(m_CClient);
    }

    public void OnGameAnsPackageLimitStock(object o, CPacketWrapper packet)
    {
        sGAME_ANS_PACKAGE_LIMIT_STOCK msg = new sGAME_ANS_PACKAGE_LIMIT_STOCK(OnError);
        msg.ParseByteStream(ref packet.data);

        if (1 == msg.ack)
        {
            int nShopID = msg.limitPackageInfo.shopId;
            int nMyRestCount = msg.limitPackageInfo.myRestCount;

            // A rest count above zero, or exactly -1, allows the purchase. For example, 3 or -1
            // continues to buy, while 0 or -2 shows the sold-out message.
            if (0 < nMyRestCount || -1 == nMyRestCount) // 구매가능하면.
            {
                // In-app shop IDs go through InAppManager. Other IDs are looked up as goods and
                // sent as a package buy or as a use buy with the goods' money type.
                if (Singleton<PackageExpansionManager>.Instance.IsInApp(nShopID))
                {
                    Singleton<InAppManager>.Instance.BuyItem(nShopID, false);
                }
                else
                {
                    GoodsBase goods = Singleton<GoodsManager>.Instance.GetGoods(nShopID);
                    if (goods.m_bPackage)
                        Singleton<CNetwork>.Instance.GAME_REQ_PACKAGE_BUY(goods.m_iGoodsID);
                    else
                        Singleton<CNetwork>.Instance.GAME_REQ_USE_BUY(goods.m_iGoodsID, (byte)goods.GetInAppData._moneyType);
                }
            }
            else
            {
                CUtil.Instance.CreateMessageBoxOK(Singleton<LocalizedMgr>.Instance.GetLocalText("NERR_LIMITED_PACKAGE_SOLD_OUT"), EHTYPE.GAME_NETWORK_ERROR, null);
            }
        }
        else
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(msg, msg.err), EHTYPE.GAME_NETWORK_ERROR, null);
        }
    }

    public void OnGameNotLuckypackGain(object o, CPacketWrapper packet)
    {
        sGAME_NOT_LUCKYPACK_GAIN msg = new sGAME_NOT_LUCKYPACK_GAIN(OnError);
        msg.ParseByteStream(ref packet.data);

        // Each raw itemType value is cast to ePLUS_TYPE in a new array of the same length.
        // itemValue and itemCount are passed on unchanged.
        NetMessage.ePLUS_TYPE[] AdjustArray = new NetMessage.ePLUS_TYPE[msg.itemType.Length];
        for(int i=0; i<AdjustArray.Length; ++i)
        {
            AdjustArray[i] = (NetMessage.ePLUS_TYPE)msg.itemType[i];
        }
        // This notification has no ack check, so the result data is stored and the lucky-item
        // popup is pushed for every packet received.
        Singleton<PackageExpansionManager>.Instance.SetListLuckPackResultGaindData(AdjustArray, msg.itemValue, msg.itemCount);
        UIManager.Instance.Push<UILuckyPackMessageBox>("MessageBox/UILuckyItemPopup", false, false);
    }

    public void RefreshPackageExpansionShop( int aShopID )
    {
        // Limited packages are checked first, then link packages. A shop ID found in neither sends
        // no request.
        PackageExpansionData tPackageExpansionData = Singleton<PackageExpansionManager>.Instance.GetLimitedPackageExpansionData(aShopID);
        if (tPackageExpansionData != null)
        {
            Singleton<CNetwork>.Instance.GAME_REQ_PACKAGE_LIMIT_INFO();
        }
        else
        {
            tPackageExpansionData = Singleton<PackageExpansionManager>.Instance.GetLinkPackageExpansionData(aShopID);
            if(tPackageExpansionData != null)
                Singleton<CNetwork>.Instance.GAME_REQ_PACKAGE_LINK_INFO();
        }
    }

    // Package Expansion
    //-------------------------------------------------------------------------------
    // Play Bonus

    public void GAME_REQ_DAILY_BONUS_INFO()
    {
        // The block is set with a numeric code here, and OnGameAnsDailyBonusInfo releases it with
        // SetBlockReservation(false) at its end.
        SetBlockReservation(22552, true);

        sGAME_REQ_DAILY_BONUS_INFO msg = new sGAME_REQ_DAILY_BONUS_INFO(OnError);
        msg.MakeByteStream(m_CClient);
    }

    public void OnGameAnsDailyBonusInfo(object o, CPacketWrapper packet)
    {
        sGAME_ANS_DAILY_BONUS_INFO msg = new sGAME_ANS_DAILY_BONUS_INFO(OnError);
        msg.ParseByteStream(ref packet.data);

        if (1 == msg.ack)
        {
            // Any nonzero rewardRecv counts as a reserved reward.
            Singleton<PlayBonusManager>.Instance.m_bReservedReward = (0 == msg.rewardRecv) ? false : true;
            Singleton<PlayBonusManager>.Instance.m_PlayBonusStatusData.m_nTimeBonusGroupIndex = msg.dailyBonusInfo.timeBonusGroupIndex;
            Singleton<PlayBonusManager>.Instance.m_PlayBonusStatusData.m_nFirstGroupIndex = msg.dailyBonusInfo.firstGroupIndex;
            Singleton<PlayBonusManager>.Instance.m_PlayBonusStatusData.m_nDailyGroupIndex = msg.dailyBonusInfo.dailyGroupIndex;
            Singleton<PlayBonusManager>.Instance.m_PlayBonusStatusData.m_nComebackGroupIndex = msg.dailyBonusInfo.comebackGroupIndex;
            Singleton<PlayBonusManager>.Instance.m_PlayBonusStatusData.m_FirstStartTime = msg.dailyBonusInfo.firstStartTime;
            Singleton<PlayBonusManager>.Instance.m_PlayBonusStatusData.m_DailyRecvTime = msg.dailyBonusInfo.dailyRecvTime;
            Singleton<PlayBonusManager>.Instance.m_PlayBonusStatusData.m_ComebackStartTime = msg.dailyBonusInfo.comebackStartTime;
            Singleton<PlayBonusManager>.Instance.m_PlayBonusStatusData.m_btTimeBonusRecvCount = msg.dailyBonusInfo.timeBonusRecvCount;
            Singleton<PlayBonusManager>.Instance.m_PlayBonusStatusData.m_btFirstRecvCount = msg.dailyBonusInfo.firstRecvCount;
            Singleton<PlayBonusManager>.Instance.m_PlayBonusStatusData.m_btDailyRecvCount = msg.dailyBonusInfo.dailyRecvCount;
            Singleton<PlayBonusManager>.Instance.m_PlayBonusStatusData.m_btComebackRecvCount = msg.dailyBonusInfo.comebackRecvCount;

            // The bonus UI opens or refreshes when a reward is reserved or when m_bForceOpenUI was
            // set by the time-bonus reward handler. The force flag is cleared at once, so it acts
            // for one reply only.
            if (Singleton<PlayBonusManager>.Instance.m_bReservedReward || Singleton<PlayBonusManager>.Instance.m_bForceOpenUI)
            {
                Singleton<PlayBonusManager>.Instance.m_bForceOpenUI = false;

                // An open monthly bonus UI is refreshed in place. A new one is pushed only in the
                // main game state.
                if(Singleton<PlayBonusManager>.Instance.m_CurrentMonthlyLoginBonusUI != null)
                {
                    Singleton<PlayBonusManager>.Instance.m_CurrentMonthlyLoginBonusUI.OnReflesh();
                }
                else
                {
                    if (CEngine.Instance.GAMESTATE == eGAMESTATE.GAMESTATE_MAIN)
                        UIManager.Instance.Push<MonthlyLoginBonus>("LoginBonus/MonthlyLoginBonus", false, false);
                }
            }

            // The main menu is refreshed on every successful reply so it shows the updated bonus
            // status.
            UI_MainMenu tUI_MainMenu = GuiManager.Instance.Canvas.FindControl<UI_MainMenu>();
            if (null != tUI_MainMenu)
            {
                tUI_MainMenu.Refresh();
            }
        }
        else
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(msg, msg.err), EHTYPE.GAME_NETWORK_ERROR, null);
        }

        // The reservation is released on both success and failure, after the error box in the
        // failure case.
        SetBlockReservation(false);
    }

    public void GAME_REQ_DAILY_TIME_BONUS_REWARD(int aIndex)
    {
        sGAME_REQ_DAILY_TIME_BONUS_REWARD msg = new sGAME_REQ_DAILY_TIME_BONUS_REWARD(OnError);
        msg.rewardIndex = aIndex;
        msg.MakeByteStream(m_CClient);
    }

    public void OnGameAnsDailyTimeBonusReward(object o, CPacketWrapper packet)
    {
        sGAME_ANS_DAILY_TIME_BONUS_REWARD msg = new sGAME_ANS_DAILY_TIME_BONUS_REWARD(OnError);
        msg.ParseByteStream(ref packet.data);

        if (1 == msg.ack)
        {
            Singleton<PlayBonusManager>.Instance.m_PlayBonusStatusData.m_nLastTimeBonusRewardIndex = msg.rewardIndex;
            
            // The reward shown is looked up in the local time-bonus list by the index the server
            // returns.
            TimeBonusInfo tTimeBonusInfo = Singleton<PlayBonusManager>.Instance.m_ListTimeBonusInfo.Find(rx => rx.m_nIndex == msg.rewardIndex);
            // The count text defaults to "x N". Reward type 0 uses the plain number, and a count
            // of 0 makes it empty. For example, count 3 gives "x 3", or "3" for type 0, and count
            // 0 gives "" for any type, because that check runs last.
            string tRewardCountValue = string.Format("{0} {1}", "x", tTimeBonusInfo.m_nRewardCount);
            if (0 == (int)tTimeBonusInfo.m_eRewardType)
            {
                tRewardCountValue = tTimeBonusInfo.m_nRewardCount.ToString();
            }

            if (0 == tTimeBonusInfo.m_nRewardCount)
            {
                tRewardCountValue = string.Empty;
            }

            UIManager.Instance.OnItemYes(Singleton<LocalizedMgr>.Instance.GetLocalText("Daily_Reward_Get"), tTimeBonusInfo.m_eRewardType, tTimeBonusInfo.m_nRewardValue, tRewardCountValue);

            // The force flag is set before the info request, so its reply reopens or refreshes the
            // bonus UI even without a reserved reward.
            Singleton<PlayBonusManager>.Instance.m_bForceOpenUI = true;
            GAME_REQ_DAILY_BONUS_INFO();
        }
        else
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(msg, msg.err), EHTYPE.GAME_NETWORK_ERROR, null);
        }
    }

    // Play Bonus
    //-------------------------------------------------------------------------------
    // 대전 PVP

    public void OnGameNotGamePvpChoiceStart(object o, CPacketWrapper packet)
    {
        sGAME_NOT_GAME_PVP_CHOICE_START msg = new sGAME_NOT_GAME_PVP_CHOICE_START(OnError);
        msg.ParseByteStream(ref packet.data);

        // The multi in-game emotion state is turned off before the shared result logic runs.
        Singleton<EmotionMgr>.Instance.bMultiInGameState = false;

        OnGameNotGamePvpChoiceStart(msg);
    }

    /// <summary>
    /// This overload takes an already parsed message, so the result screen can be driven without a
    /// raw packet.
    /// </summary>
    public void OnGameNotGamePvpChoiceStart(NetMessage.sGAME_NOT_GAME_PVP_CHOICE_START msg)
    {
        NetPlayerBase pPlayer = null;
        // The opponent is the first room player whose LoginID differs from the local player's.
        // pPlayer stays null if there is no such player.
        for (NetPlayerBase player = Singleton<RoomManager>.Instance.GetFirstPlayer(); player != null; player = Singleton<RoomManager>.Instance.GetNextPlayer())
        {
            if (player.LoginID != Singleton<RoomManager>.Instance.MyPlayer.LoginID)
            {
                pPlayer = player;
                break;
            }
        }

        // 대결 라운드 결과 결과라운드 저장 및 라운드 결과 +
        Singleton<LogManager>.Instance.Log("pvpresult : " + msg.pvpRoundResult + ", " + (eHOLE_RESULT)msg.pvpRoundResult);
        // The round result is stored as an eHOLE_RESULT, and the local ladder point is updated
        // from the same message.
        Singleton<PVPLobbyManager>.Instance.SetLastGameResult((eHOLE_RESULT)(msg.pvpRoundResult));
        Singleton<RoomManager>.Instance.MyPlayer.SetLadderPoint(msg.myLadderPoint);

		CEngine.Instance.EndScreenFade();
        CameraManager.Instance.ChangeState("PVPResultCamera");
		
		Singleton<BGMManager>.Instance.Play( "NextMap", 0f, true );


        // 대결 라운드의 결과 및 스트릭 카운터 정보 수정
        String StrDevGuideResult = string.Empty;

        // On a win, the guide text is chosen from the opponent's streak before that streak is
        // reset below. The local streak is then incremented and the winner archive progress is
        // checked.
        if (msg.pvpRoundResult == 1)
        {
            if (pPlayer != null && Singleton<PVPStreakInfoManager>.Instance.IsEnableBlock(pPlayer.WinningStreakCount))
                StrDevGuideResult = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_801");
            Singleton<RoomManager>.Instance.MyPlayer.IncWinningStreakCount();

            //승리
            Singleton<ArchiveManager>.Instance.CheckProgressByType(ArchiveStruct.eArchiveType.eWinner, 0, false, false);

            //선도보상관련.
            if (pPlayer != null)
            {
                // A winner-break archive is counted only when the opponent had a streak above zero
                // at the time of the win.
                if (pPlayer.WinningStreakCount > 0)
                {
                    //선도뺏기
                    Singleton<ArchiveManager>.Instance.CheckProgressByType(ArchiveStruct.eArchiveType.eWinnerBreak, 0, false, false);
                }
                pPlayer.ResetWinningStreakCount();
            }
        }
        //패배
        else if (msg.pvpRoundResult == 2)
        {
            // A loss resets the local streak and increments the opponent's streak. Any other
            // result value leaves both streaks unchanged.
            Singleton<RoomManager>.Instance.MyPlayer.ResetWinningStreakCount();

            if (pPlayer != null)
                pPlayer.IncWinningStreakCount();
        }

        // The result window is told the round counts as a win when the result is 1 or 3.
        UI_ResultPVPRound ui = new UI_ResultPVPRound(Singleton<RoomManager>.Instance.MyPlayer, pPlayer, (msg.pvpRoundResult == 1 || msg.pvpRoundResult == 3));
        //PVP 라운드 결과 가이드표시
        if (!string.IsNullOrEmpty(StrDevGuideResult))
        {
            // The streak notice is added under the result window only when the win branch set
            // guide text.
            new UI_PVPStreakNotice(ui, StrDevGuideResult, TextureMgr.AlignOPT.LEFT_BOT, 0f, 140f);
        }

        // The time display is hidden only when the current scene is SceneMainGame and its main UI
        // and time info exist.
        var sceneGame = CSceneMgr.Instance.CurrentScene as SceneMainGame;
        if (sceneGame != null && sceneGame.m_pMainUI != null && sceneGame.m_pMainUI.m_pTimeInfo != null)
        {
            sceneGame.m_pMainUI.m_pTimeInfo.HideTime();
        }
    }

    public void GAME_REQ_GAME_PVP_CHOICE(ePVP_CHOICE choice)
    {
        sGAME_REQ_GAME_PVP_CHOICE msg = new sGAME_REQ_GAME_PVP_CHOICE(OnError);
        // The choice enum is sent as a single byte.
        msg.pvpChoice = (byte)choice;
        msg.MakeByteStream(m_CClient);
    }
    public void OnGameNotGamePvpChoice(object o, CPacketWrapper packet)
    {
        sGAME_NOT_GAME_PVP_CHOICE msg = new sGAME_NOT_GAME_PVP_CHOICE(OnError);
        msg.ParseByteStream(ref packet.data);

        // Only choice value 1 is handled. It marks a next-round request from the opponent or from
        // the local player, by comparing uniqueId with the local player's ID.
        if (msg.pvpChoice == 1)
        {
            if (Singleton<RoomManager>.Instance.MyPlayer.UniqueID != msg.uniqueId)
            {
                UI_ResultPVPRound.ReqNextRound = true;
            }
            else
            {
                UI_ResultPVPRound.ms_bMyReqNextRound = true;
            }
        }
    }
    public void OnGameAnsGamePvpChoice(object o, CPacketWrapper packet)
    {
        sGAME_ANS_GAME_PVP_CHOICE msg = new sGAME_ANS_GAME_PVP_CHOICE(OnError);
        msg.ParseByteStream(ref packet.data);
        // Only the error case is handled. A successful reply does nothing here, since the choice
        // notifications set the next-round flags.
        if (0 != msg.err)
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(msg, msg.err), EHTYPE.GAME_NETWORK_ERROR, null);
            return;
        }
    }
}
