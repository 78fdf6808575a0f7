/*
 * Sends PvP room, ranking, match and result requests, plus sponsorship period, selection, reward
 * and ranking requests, to the server, and handles the answers. Request methods build a packet
 * bound to OnError and write it to m_CClient. Most answer handlers parse packet.data and show a
 * Make_PacketErrorMessage box when err is nonzero. Otherwise they write the result into shared
 * singletons such as PvPRankMgr, PVPStreakInfoManager, SupportSystemManager and
 * RoomManager.MyPlayer, then refresh or push UI. Some answers chain further requests: the
 * sponsorship period answer picks which period info to ask for next, and the sponsorship reward
 * answer can fall back to the special sponsor reward request.
 */
using System.Collections.Generic;
using NetMessage;
using UnityEngine;
using UnityEngine.UI;

public partial class CNetwork : Singleton<CNetwork>
{
	public void GAME_REQ_PVP_ROOM_INFO()
	{
		//서버요청의 ban목록에 넣기
		SetBlockReservation(22475, true);
		
		// The packet gets an AsyncSocketErrorEventHandler wrapping OnError and is written straight
		// to m_CClient; the reply comes back through OnGameAnsPvpRoomInfo.
		NetMessage.sGAME_REQ_PVP_ROOM_INFO pack = new NetMessage.sGAME_REQ_PVP_ROOM_INFO(new Interface.AsyncSocketErrorEventHandler(OnError));
		pack.MakeByteStream(m_CClient);
	}

	/// <summary>
	/// Routes the player to a PvP room from the answer. When channelIndex is -1 it creates a room
	/// in tournamentIndex (roomIndex below 0) or joins roomIndex. For any other channel it stores
	/// an invite record in LoginProcManager and requests a channel move.
	/// </summary>
	public void OnGameAnsPvpRoomInfo(object o, NetMessage.CPacketWrapper packet)
	{
		var parser = new NetMessage.sGAME_ANS_PVP_ROOM_INFO(OnError);
		parser.ParseByteStream(ref packet.data);
		
		// Success here is tested with ack == 1, unlike the other handlers in this class, which
		// test err != 0; any other ack value shows the error box.
		if( parser.ack == 1 )
		{
			//서버 or 채널 모름.
			if(parser.channelIndex == -1)
			{
				// SelectGameIndex is set before the create or join request is sent, so the lobby
				// already points at the answer's tournament when that request goes out.
				LobbyActionMgr.Instance.SelectGameIndex = parser.tournamentIndex;
				
				//방도 모름.
				if(parser.roomIndex < 0)
				{
					// Creates a room in the answered tournament with the fixed arguments 1, 0 and
					// 0.
					CNetwork.Instance.GAME_REQ_ROOM_CREATE( parser.tournamentIndex, 1, 0 , 0);
				}
				//방까진 알고 있음!
				else
				{
					// roomIndex is known to be zero or above on this branch, and the cast to short
					// keeps its value only up to 32767.
					CNetwork.Instance.GAME_REQ_ROOM_JOIN((short)parser.roomIndex);
				}
			}
			else
			{
				// A fresh InviteLogIn replaces any earlier one and is filled completely before
				// GAME_REQ_CHANNEL_MOVE is sent, so anything reading m_sInviteLogin after the move
				// sees tournament, room and channel together with both flags set to true.
				Singleton<LoginProcManager>.Instance.m_sInviteLogin = new InviteLogIn();
				Singleton<LoginProcManager>.Instance.m_sInviteLogin.m_nTournamentIndex = parser.tournamentIndex;
				// roomIndex is narrowed to ushort and channelIndex to sbyte to fit the InviteLogIn
				// fields.
				Singleton<LoginProcManager>.Instance.m_sInviteLogin.m_shRoomIndex = (ushort)parser.roomIndex;
				Singleton<LoginProcManager>.Instance.m_sInviteLogin.m_byChannelIndex = (sbyte)parser.channelIndex;
				Singleton<LoginProcManager>.Instance.m_sInviteLogin.m_bAccept = true;
				Singleton<LoginProcManager>.Instance.m_sInviteLogin.m_bPVPJump = true;
				LobbyActionMgr.Instance.SelectGameIndex = parser.tournamentIndex;
				CNetwork.Instance.GAME_REQ_CHANNEL_MOVE((byte)parser.channelIndex);
			}
			// Runs only on success, after either the room request or the channel move request has
			// been sent.
			UIManager.Instance.Clear(false);
		}
		else
		{
			// 메시지 박스 팝업
			CUtil.Instance.CreateMessageBoxOK(
				Make_PacketErrorMessage(parser, parser.err), (ConstEHeader.EHTYPE)171);
		}
	}

	// PVP 랭킹 정보 요청
	public void GAME_REQ_PVP_RANKING()
	{
		NetMessage.sGAME_REQ_PVP_RANKING pack = new NetMessage.sGAME_REQ_PVP_RANKING(new Interface.AsyncSocketErrorEventHandler(OnError));
		pack.MakeByteStream(m_CClient);
	}
	/// <summary>
	/// Rebuilds the ranking from the answer in a fixed order. It clears the stores, sets my rank,
	/// adds each of rankCount entries while collecting their uIds, and computes ties once. It then
	/// asks for hub profiles, marks THIS_WEEK and refreshes the board.
	/// </summary>
	private void OnGameAnsPvPRanking(object o, NetMessage.CPacketWrapper packet)
	{
		NetMessage.sGAME_ANS_PVP_RANKING msg = new NetMessage.sGAME_ANS_PVP_RANKING(new Interface.AsyncSocketErrorEventHandler(OnError));
		msg.ParseByteStream(ref packet.data);

		// Collects the uId of each ranked user in list order; this list is what the hub profile
		// request is made for.
		List<long> l_uid = new List<long>();

		if (msg.err != 0)
		{
			Singleton<LogManager>.Instance.LogUnity("NetMsg Error : " + msg.err);
			// 메시지 박스 팝업
			CUtil.Instance.CreateMessageBoxOK(
				Make_PacketErrorMessage(msg, msg.err), (ConstEHeader.EHTYPE)171);
			return;
		}

		// Both stores are cleared first, so an answer with rankCount 0 leaves an empty world list
		// instead of the previous week's or previous request's entries.
		Singleton<PvPRankMgr>.Instance.ClearMyRankInfo();
		Singleton<PvPRankMgr>.Instance.ClearWorldRankInfo();

		// 내 랭킹 정보 세팅
		Singleton<PvPRankMgr>.Instance.SetMyRank(msg.myPvpRankData.rank, msg.myPvpRankData.ladderPoint);
		// 서버 랭킹 정보 세팅
		for (int i = 0; i < msg.rankCount; i++)
		{
			Singleton<PvPRankMgr>.Instance.AddWorldRank(msg.pvpRankInfo[i]);
			l_uid.Add(msg.pvpRankInfo[i].rankUserData.uId);
		}
		// SetTieRank runs once after the loop, so it sees all rankCount entries rather than a
		// partial list.
		Singleton<PvPRankMgr>.Instance.SetTieRank();

		// 허브 정보 요청
		Singleton<HubProfileTexMgr>.Instance.mHubCallback += this.RcvHubProfile_PVP;

		HUB2.RequestHUBUserProfile(l_uid, "HubUpdateCallback");
		// 전광판 UI 생성
		if(CEngine.Instance.GAMESTATE == ConstEHeader.eGAMESTATE.PREPARE_MAINLOBBY)
		{
			CSceneMgr.Instance.UIEvent((ConstEHeader.EHTYPE)50, "aaavv");
		}
		// WeekRanking is set before Refresh so the board knows these entries are this week's;
		// OnGameAnsPvPBeforeRanking sets BEFORE_WEEK on the same stores.
		Singleton<PvPRankMgr>.Instance.WeekRanking = PvPRankMgr.eWeekRanking.THIS_WEEK;
		if(Singleton<MainRankActionMgr>.Instance.m_UI_RightBorder != null)
		{
			Singleton<MainRankActionMgr>.Instance.m_UI_RightBorder.Refresh();
		}
	}

	// PVP 지난주 랭킹 정보 지난주
	public void GAME_REQ_PVP_BEFORE_RANKING()
	{
		NetMessage.sGAME_REQ_PVP_BEFORE_RANKING pack = new NetMessage.sGAME_REQ_PVP_BEFORE_RANKING(new Interface.AsyncSocketErrorEventHandler(OnError));
		pack.MakeByteStream(m_CClient);
	}
	/// <summary>
	/// Follows the same steps as OnGameAnsPvPRanking but raises no lobby UI event and marks
	/// BEFORE_WEEK. Both answers fill the same PvPRankMgr stores, so whichever arrives last decides
	/// what the board shows.
	/// </summary>
	void OnGameAnsPvPBeforeRanking(object o, NetMessage.CPacketWrapper packet)
	{
		NetMessage.sGAME_ANS_PVP_BEFORE_RANKING msg = new NetMessage.sGAME_ANS_PVP_BEFORE_RANKING(new Interface.AsyncSocketErrorEventHandler(OnError));
		msg.ParseByteStream(ref packet.data);

		List<long> l_uid = new List<long>();

		if (msg.err != 0)
		{
			Singleton<LogManager>.Instance.LogUnity("NetMsg Error : " + msg.err);
			// 메시지 박스 팝업
			CUtil.Instance.CreateMessageBoxOK(
				Make_PacketErrorMessage(msg, msg.err), (ConstEHeader.EHTYPE)171);
			return;
		}

		Singleton<PvPRankMgr>.Instance.ClearMyRankInfo();
		Singleton<PvPRankMgr>.Instance.ClearWorldRankInfo();
		
		// 내 랭킹 정보 세팅
		Singleton<PvPRankMgr>.Instance.SetMyRank(msg.myPvpRankData.rank, msg.myPvpRankData.ladderPoint);
		// 서버 랭킹 정보 세팅
		for (int i = 0; i < msg.rankCount; i++)
		{
			Singleton<PvPRankMgr>.Instance.AddWorldRank(msg.pvpRankInfo[i]);
			l_uid.Add(msg.pvpRankInfo[i].rankUserData.uId);
		}

		Singleton<PvPRankMgr>.Instance.SetTieRank();
		// 허브 정보 요청
		Singleton<HubProfileTexMgr>.Instance.mHubCallback += this.RcvHubProfile_PVP;
		
		HUB2.RequestHUBUserProfile(l_uid, "HubUpdateCallback");

		// The week flag is set only after the stores are filled and the hub request is sent, just
		// before the board refresh that reads it.
		Singleton<PvPRankMgr>.Instance.WeekRanking = PvPRankMgr.eWeekRanking.BEFORE_WEEK;
		if(Singleton<MainRankActionMgr>.Instance.m_UI_RightBorder != null)
		{
			Singleton<MainRankActionMgr>.Instance.m_UI_RightBorder.Refresh();
		}
	}
	
	public void GAME_REQ_PVP_RANK_REWARD()
	{
		NetMessage.sGAME_REQ_PVP_RANKING_REWARD pack = new NetMessage.sGAME_REQ_PVP_RANKING_REWARD(new Interface.AsyncSocketErrorEventHandler(OnError));
		pack.MakeByteStream(m_CClient);
	}
	/// <summary>
	/// On success it shows the ranking reward popup using the player's stored BeforeRank and then
	/// clears that value.
	/// </summary>
	void OnGameAnsPvpRankingReward(object o, NetMessage.CPacketWrapper packet)
	{
		NetMessage.sGAME_ANS_PVP_RANKING_REWARD parser = new NetMessage.sGAME_ANS_PVP_RANKING_REWARD(OnError);
		parser.ParseByteStream(ref packet.data);

		if( parser.err != 0 )
		{
			Singleton<LogManager>.Instance.LogUnity("NetMsg Error : " + parser.err);

			// 메시지 박스 팝업
			CUtil.Instance.CreateMessageBoxOK(
				Make_PacketErrorMessage(parser, parser.err), (ConstEHeader.EHTYPE)171);
			return;
		}

		// When the current GUI is UGUI, the old GUI is switched on first, because the reward popup
		// is built on GuiManager's Canvas.
		if(UIManager.Instance.CurrentGUI == UIManager.eGUIType.UGUI)
		{
			UIManager.Instance.SetSwitchGUIEnable(UIManager.eGUIType.OLDGUI, true);
		}
		// BeforeRank is passed to the popup first and only then reset to -1, so the popup receives
		// the real value and a later call sees -1.
		new UI_PVPRankReward(Singleton<GuiManager>.Instance.Canvas, Singleton<RoomManager>.Instance.MyPlayer.BeforeRank);
		Singleton<RoomManager>.Instance.MyPlayer.BeforeRank = -1;
	}

	//uid를 요청하여 뽑아냄
	public void RcvHubProfile_PVP(List<long> uids)
	{
		// Detaching at the start means one subscription yields one run, even though each ranking
		// answer subscribes again.
		Singleton<HubProfileTexMgr>.Instance.mHubCallback -= this.RcvHubProfile_PVP;

		foreach (long uid in uids)
		{
			// For each uid returned by the hub lookup, the country from HubProfileTexMgr is
			// written to that user's PvPRankMgr entry.
			Singleton<PvPRankMgr>.Instance.SetNational(uid, Singleton<HubProfileTexMgr>.Instance.GetCountry(uid));
		}
	}





	// PVP 전적 정보
	void OnGameNotPvPInfo(object o, NetMessage.CPacketWrapper packet)
	{
		// This notification is parsed without an err check and always overwrites the stored PvP
		// info.
		NetMessage.sGAME_NOT_PVP_INFO msg = new NetMessage.sGAME_NOT_PVP_INFO(OnError);
		msg.ParseByteStream(ref packet.data);
		
		// 업적
		if(Singleton<RoomManager>.Instance.MyPlayer.m_PvPInfo.currentWinningStreak < msg.pvpInfo.currentWinningStreak)
		{
			Singleton<ArchiveManager>.Instance.CheckProgressByType(ArchiveStruct.eArchiveType.eWinner);
		}


		Singleton<RoomManager>.Instance.MyPlayer.m_PvPInfo = msg.pvpInfo;
	}

	void OnGameNotPvPLastChance(object o, NetMessage.CPacketWrapper packet)
	{

	}














	// PVP 매칭 정보
	public void GAME_REQ_PVP_MATCH_INFO()
	{
		NetMessage.sGAME_REQ_PVP_MATCH_INFO pack = new NetMessage.sGAME_REQ_PVP_MATCH_INFO(new Interface.AsyncSocketErrorEventHandler(OnError));
		pack.MakeByteStream(m_CClient);
	}
	/// <summary>
	/// Updates ladder points and match stats from the answer. It opens the match main page only
	/// when isEnterMainPage was set, and refreshes the PvP ladder board if one is showing.
	/// </summary>
	private void OnGameAnsPvpMatchInfo(object o, NetMessage.CPacketWrapper packet)
	{
		var msg = new NetMessage.sGAME_ANS_PVP_MATCH_INFO(OnError);
		msg.ParseByteStream(ref packet.data);

		if (msg.err != 0)
		{
			Singleton<LogManager>.Instance.LogUnity("NetMsg Error : " + msg.err);
			// 메시지 박스 팝업
			CUtil.Instance.CreateMessageBoxOK(
				Make_PacketErrorMessage(msg, msg.err), (ConstEHeader.EHTYPE)171);
			return;
		}

		// DailyIncount is assigned before SetTime, which reads it back as its argument, so the two
		// lines must stay in this order.
		Singleton<PVPStreakInfoManager>.Instance.DailyIncount = msg.lastRewardKey;

		// 나의 승점을 재 세팅
		Singleton<RoomManager>.Instance.MyPlayer.SetLadderPoint(msg.ladderPoint);

		Singleton<PVPStreakInfoManager>.Instance.SetTime(Singleton<PVPStreakInfoManager>.Instance.DailyIncount);
		// playCount and winCount are cast to int here, while winRewardCount is passed as received.
		Singleton<PVPStreakInfoManager>.Instance.SetMyInfo(
					(int)msg.playCount, (int)msg.winCount, msg.winRewardCount);

		// isEnterMainPage is a one-shot flag. When set, the canvas and UI are cleared, the top
		// menu is rebuilt and the match page is pushed. The flag is then reset, so later answers
		// only refresh the board.
		if(Singleton<PVPStreakInfoManager>.Instance.isEnterMainPage)
		{
			Singleton<GuiManager>.Instance.CanvasClear();
			UIManager.Instance.Clear(false);
			UIManager.Instance.CreateTopMenu(
				true, 
				UI_TopMenu.eTypeBtn.BACK,
				UI_TopMenu.eTypeBtn.BACKMAINGAME,
				UI_TopMenu.eTypeBtn.MODE_HELP
				);


			UIManager.Instance.Push<UI_PVPMatch_Main_UGUI>("Match/Match_MAIN");
			Singleton<PVPStreakInfoManager>.Instance.isEnterMainPage = false;
		}
		// The as-cast yields null for a right border of any other type or none, so the refresh
		// happens only for the PvP ladder board.
		UI_MainRankLadderBoard_PVP board = Singleton<MainRankActionMgr>.Instance.m_UI_RightBorder as UI_MainRankLadderBoard_PVP;
		if(board != null)
		{
			board.Refresh();
		}
	}






	// PVP 매칭 결과
	public void GAME_REQ_PVP_PLAY_RESULT()
	{
		NetMessage.sGAME_REQ_PVP_PLAY_RESULT pack = new NetMessage.sGAME_REQ_PVP_PLAY_RESULT(new Interface.AsyncSocketErrorEventHandler(OnError));
		pack.MakeByteStream(m_CClient);
	}
	/// <summary>
	/// Applies the new ladder points, optionally shows the match result popup, and plays a grade-up
	/// or grade-down effect by comparing grades before and after the match.
	/// </summary>
	private void OnGameAnsPvpPlayResult(object o, NetMessage.CPacketWrapper packet)
	{
		NetMessage.sGAME_ANS_PVP_PLAY_RESULT msg = new NetMessage.sGAME_ANS_PVP_PLAY_RESULT(new Interface.AsyncSocketErrorEventHandler(OnError));
		msg.ParseByteStream(ref packet.data);
		
		if (msg.err != 0)
		{
			Singleton<LogManager>.Instance.LogUnity("NetMsg Error : " + msg.err);
			// 메시지 박스 팝업
			CUtil.Instance.CreateMessageBoxOK(
				Make_PacketErrorMessage(msg, msg.err), (ConstEHeader.EHTYPE)171);
			return;
		}

		// 나의 승점을 재 세팅
		Singleton<RoomManager>.Instance.MyPlayer.SetLadderPoint(msg.ladderPoint);

		// If the new ladder points map to no grade, the handler stops here, so neither the result
		// popup nor any grade effect appears, although the ladder points were already set.
		VersusGrade nowGrade = Singleton<PVPStreakInfoManager>.Instance.GetGradeIndex(msg.ladderPoint);
		if( nowGrade == null )	return;

		// A positive beforePlayReward pushes the result popup; SetEachResult is given
		// m_JoinInfo.ladderPoint, not the answer's ladderPoint.
		if(msg.beforePlayReward > 0)
		{
			// 보상 받을 정보 가지고 있자
			Singleton<PVPStreakInfoManager>.Instance.SetEachResult(Singleton<RoomManager>.Instance.MyPlayer.m_JoinInfo.ladderPoint);

			UIManager.Instance.Push<UI_PVPMatch_Result_UGUI>("Match/Match_RESULT_POPUP");
		}

		// Grades are compared by their Grade value. For example, now 3 and before 2 plays the
		// grade-up effect, now 2 and before 3 plays grade-down, and equal grades or a null
		// before-grade play nothing.
		VersusGrade beforeGrade = Singleton<PVPStreakInfoManager>.Instance.GetGradeIndex(msg.beforePlayLadderPoint);

		if( beforeGrade != null )
		{
			if(nowGrade.Grade > beforeGrade.Grade)
			{
				// UGUI is enabled before each effect is created; each effect is initialised with
				// the new ladder points.
				UIManager.Instance.SetSwitchGUIEnable(UIManager.eGUIType.UGUI, true);
				UI_PVPMatch_GradeUp_UGUI effect = UIManager.Instance.CreateEffect<UI_PVPMatch_GradeUp_UGUI>("EFF_MATCH_GRADE_R001");
				effect.Init(msg.ladderPoint);
			}
			else if(nowGrade.Grade < beforeGrade.Grade)
			{
				UIManager.Instance.SetSwitchGUIEnable(UIManager.eGUIType.UGUI, true);
				UI_PVPMatch_GradeDown_UGUI effect = UIManager.Instance.CreateEffect<UI_PVPMatch_GradeDown_UGUI>("EFF_MATCH_DEGRADE_R001");
				effect.Init(msg.ladderPoint);
			}
		}
	}






	// 스폰서쉽 현재 기간 요청
	public void GAME_REQ_SPONSORSHIP_GET_CURRENT_PERIOD()
	{
		// When Sponsor_Button is not active for the player's level, the method returns without a
		// block reservation or a request.
		if (!Singleton<CFunctionScript>.Instance.GetActive("Sponsor_Button", (int)Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level))
			return;

		//서버요청의 ban목록에 넣기
		SetBlockReservation(22416, true);

		NetMessage.sGAME_REQ_SPONSORSHIP_CURRENT_PERIOD pack = new NetMessage.sGAME_REQ_SPONSORSHIP_CURRENT_PERIOD(new Interface.AsyncSocketErrorEventHandler(OnError));
		pack.MakeByteStream(m_CClient);
	}

	//결과 : 현재 기간에 따라 대기 기간, 선정 기간, 관찰 기간 요청함.
	private void OnGameAnsSponsorshipCurrentPeriod(object o, NetMessage.CPacketWrapper packet)
	{
		// Stores the current period and then sends exactly one follow-up info request matching it.
		var parser = new NetMessage.sGAME_ANS_SPONSORSHIP_CURRENT_PERIOD(OnError);
		parser.ParseByteStream(ref packet.data);

		if (parser.err != 0)
		{
			Singleton<LogManager>.Instance.LogUnity("NetMsg Error : " + parser.err);
			// 메시지 박스 팝업
			CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(parser, parser.err), (ConstEHeader.EHTYPE)171);
			return;
		}

		// Period keeps the whole parsed answer, while m_eLastSponsorshipPeriod keeps just
		// currentPeriod as a separate copy.
		Singleton<SupportSystemManager>.Instance.Period = parser;

		Singleton<SupportSystemManager>.Instance.m_eLastSponsorshipPeriod = parser.currentPeriod;

		// Each of the three known periods reserves its own request code before sending its info
		// request; any other currentPeriod value stores the answer and sends nothing further.
		if (parser.currentPeriod == eSponsorshipPeriod.WAITING)
		{
			//서버요청의 ban목록에 넣기
			SetBlockReservation(22417, true);
			GAME_REQ_SPONSORSHIP_WAITINGPERIOD_INFO();
		}
		else if (parser.currentPeriod == eSponsorshipPeriod.SELECTING)
		{
			//서버요청의 ban목록에 넣기
			SetBlockReservation(22418, true);
			GAME_REQ_SPONSORSHIP_SELECTINGPERIOD_INFO();
		}
		else if (parser.currentPeriod == eSponsorshipPeriod.OBSERVATIONING)
		{
			//서버요청의 ban목록에 넣기
			SetBlockReservation(22428, true);
			GAME_REQ_SPONSORSHIP_OBSERVATIONPERIOD_INFO();
		}
	}

	// 대기 기간 정보 요청
	public void GAME_REQ_SPONSORSHIP_WAITINGPERIOD_INFO()
	{
		NetMessage.sGAME_REQ_SPONSORSHIP_WAITINGPERIOD_INFO pack = new NetMessage.sGAME_REQ_SPONSORSHIP_WAITINGPERIOD_INFO(new Interface.AsyncSocketErrorEventHandler(OnError));
		pack.MakeByteStream(m_CClient);
	}

	//결과 : 대기 기간 정보
	private void OnGameAnsSponsorshipWaitingperiodInfo(object o, NetMessage.CPacketWrapper packet)
	{
		// The waiting, selecting and observation handlers all follow one pattern: store the packet
		// in its own field, stamp mLastUpdate, and raise UI event 52.
		var parser = new NetMessage.sGAME_ANS_SPONSORSHIP_WAITINGPERIOD_INFO(OnError);
		parser.ParseByteStream(ref packet.data);

		if (parser.err != 0)
		{
			Singleton<LogManager>.Instance.LogUnity("NetMsg Error : " + parser.err);
			// 메시지 박스 팝업
			CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(parser, parser.err), (ConstEHeader.EHTYPE)171);
			return;
		}

		Singleton<SupportSystemManager>.Instance.WaitingInfo = parser;
		// mLastUpdate is shared by all three period handlers, so it holds the time of whichever
		// period answer arrived last.
		Singleton<SupportSystemManager>.Instance.mLastUpdate = Singleton<TimeManager>.Instance.GetCurrentTime();
		CSceneMgr.Instance.UIEvent((ConstEHeader.EHTYPE)52, string.Empty);
	}

	// 선정 기간 정보 요청
	public void GAME_REQ_SPONSORSHIP_SELECTINGPERIOD_INFO()
	{
		NetMessage.sGAME_REQ_SPONSORSHIP_SELECTINGPERIOD_INFO pack = new NetMessage.sGAME_REQ_SPONSORSHIP_SELECTINGPERIOD_INFO(new Interface.AsyncSocketErrorEventHandler(OnError));
		pack.MakeByteStream(m_CClient);
	}

	//결과 : 선정 기간 정보
	private void OnGameAnsSponsorshipSelectingperiodInfo(object o, NetMessage.CPacketWrapper packet)
	{
		var parser = new NetMessage.sGAME_ANS_SPONSORSHIP_SELECTINGPERIOD_INFO(OnError);
		parser.ParseByteStream(ref packet.data);

		if (parser.err != 0)
		{
			Singleton<LogManager>.Instance.LogUnity("NetMsg Error : " + parser.err);
			// 메시지 박스 팝업
			CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(parser, parser.err), (ConstEHeader.EHTYPE)171);
			return;
		}

		// SelectInfo stored here is also what OnGameAnsSponsorshipSelectSponsee reads to work out
		// a shortfall for errors 13 and 14.
		Singleton<SupportSystemManager>.Instance.SelectInfo = parser;
		Singleton<SupportSystemManager>.Instance.mLastUpdate = Singleton<TimeManager>.Instance.GetCurrentTime();
		CSceneMgr.Instance.UIEvent((ConstEHeader.EHTYPE)52, string.Empty);
	}

	// 관찰 기간 정보 요청
	public void GAME_REQ_SPONSORSHIP_OBSERVATIONPERIOD_INFO()
	{
		NetMessage.sGAME_REQ_SPONSORSHIP_OBSERVATIONPERIOD_INFO pack = new NetMessage.sGAME_REQ_SPONSORSHIP_OBSERVATIONPERIOD_INFO(new Interface.AsyncSocketErrorEventHandler(OnError));
		pack.MakeByteStream(m_CClient);
	}

	//결과 : 관찰 기간 정보
	private void OnGameAnsSponsorshipObservationperiodInfo(object o, NetMessage.CPacketWrapper packet)
	{
		var parser = new NetMessage.sGAME_ANS_SPONSORSHIP_OBSERVATIONPERIOD_INFO(OnError);
		parser.ParseByteStream(ref packet.data);

		if (parser.err != 0)
		{
			Singleton<LogManager>.Instance.LogUnity("NetMsg Error : " + parser.err);
			// 메시지 박스 팝업
			CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(parser, parser.err), (ConstEHeader.EHTYPE)171);
			return;
		}

		// The packet and timestamp are stored before UI event 52 is raised, so listeners read the
		// new observation data.
		Singleton<SupportSystemManager>.Instance.ObserveInfo = parser;
		Singleton<SupportSystemManager>.Instance.mLastUpdate = Singleton<TimeManager>.Instance.GetCurrentTime();
		CSceneMgr.Instance.UIEvent((ConstEHeader.EHTYPE)52, string.Empty);
	}

	//스폰서쉽 : 스폰서 선정 요청
	public void GAME_REQ_SPONSORSHIP_SELECT_SPONSEE(long sponsorHub, long sponseeHub, bool useCoupon)
	{
		// The sponsor uid, the sponsee uid and the coupon flag are set on the packet before
		// MakeByteStream writes it.
		NetMessage.sGAME_REQ_SPONSORSHIP_SELECT_SPONSEE pack = new NetMessage.sGAME_REQ_SPONSORSHIP_SELECT_SPONSEE(new Interface.AsyncSocketErrorEventHandler(OnError));
		pack.sponsorHubUid = sponsorHub;
		pack.sponseeHubUid = sponseeHub;
		pack.useFreeCoupon = useCoupon;
		pack.MakeByteStream(m_CClient);
	}

	//스폰서쉽 : 스폰서 선정 응답
	private void OnGameAnsSponsorshipSelectSponsee(object o, NetMessage.CPacketWrapper packet)
	{
		// On success it deducts the spent money and confirms the selection. Errors 13 and 14 show
		// how much is lacking when SelectInfo is loaded.
		var parser = new NetMessage.sGAME_ANS_SPONSORSHIP_SELECT_SPONSEE(OnError);
		parser.ParseByteStream(ref packet.data);

		if (parser.err != 0)
		{
			Singleton<LogManager>.Instance.LogUnity("NetMsg Error : " + parser.err);
			// Errors 13 and 14 get a shortfall message only when SelectInfo is loaded; without it,
			// or for any other error, the generic error box is shown.
			if (parser.err == 13 || parser.err == 14)
			{
				if (Singleton<SupportSystemManager>.Instance.SelectInfo == null)
				{
					CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(parser, parser.err), (ConstEHeader.EHTYPE)171);
					return;
				}
				else
				{
					var selectInfo = Singleton<SupportSystemManager>.Instance.SelectInfo;
					int lack = 0;
					// Error 13 compares the price with star plus paidStar, and error 14 with
					// gpMoney plus paidGpMoney. For example, a price of 100 with star 30 and
					// paidStar 20 gives a lack of 50.
					if (parser.err == 13)	lack = selectInfo.supportingPriceValue - (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidStar);
					else					lack = selectInfo.supportingPriceValue - (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidGpMoney);
					
					// Both the lack and the price are joined to the money name of
					// supportingPriceType before they are formatted into the SOURCECODE_1409 text.
					string msg = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1409", false), lack + gs.gsString.MoenyName(selectInfo.supportingPriceType), gs.gsString.MoenyName(selectInfo.supportingPriceType) + selectInfo.supportingPriceValue);
					CUtil.Instance.CreateMessageBoxOK(msg, (ConstEHeader.EHTYPE)171);
					return;
				}
			}
			else
			{
				CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(parser, parser.err), (ConstEHeader.EHTYPE)171);
				return;
			}
		}

		// usedMoney is read from the balance before SetMoney overwrites it; a balance of 500 and
		// remainMoney of 400 gives 100. Moving this below SetMoney would give 0.
		int usedMoney = Singleton<RoomManager>.Instance.MyPlayer.GetMoney(parser.remainMoneyType) - parser.remainMoney;
		Singleton<RoomManager>.Instance.MyPlayer.SetMoney(parser.remainMoney, parser.remainMoneyType, parser.remainPaidMoney);

		string worldStar = string.Empty;

		// worldStar stays an empty string when no RequestSelectWorldStar is held, and the message
		// is still shown.
		if (Singleton<SupportSystemManager>.Instance.RequestSelectWorldStar != null)
		{
			worldStar = CUtilPlugin.Instance.MakeString(Singleton<SupportSystemManager>.Instance.RequestSelectWorldStar.loginId);
		}

		string msg2 = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1407", false), worldStar,
			usedMoney + gs.gsString.MoenyName(parser.remainMoneyType));
		CUtil.Instance.CreateMessageBoxOK(msg2, (ConstEHeader.EHTYPE)53);
	}

	public void GAME_REQ_SPONSORSHIP_REWARD()
	{
		NetMessage.sGAME_REQ_SPONSORSHIP_REWARDINFO pack = new NetMessage.sGAME_REQ_SPONSORSHIP_REWARDINFO(new Interface.AsyncSocketErrorEventHandler(OnError));
		pack.MakeByteStream(m_CClient);
	}

	/// <summary>
	/// Shows the sponsorship reward result on success; error 352 instead sends the special sponsor
	/// reward request.
	/// </summary>
	private void OnGameAnsSponsorshipRewardinfo(object o, NetMessage.CPacketWrapper packet)
	{
		var parser = new NetMessage.sGAME_ANS_SPONSORSHIP_REWARDINFO(OnError);
		parser.ParseByteStream(ref packet.data);

		// Error 352 is checked before the generic error branch and redirects without logging or a
		// message box.
		if (parser.err == 352)
		{
			GAME_REQ_SPONSORSHIP_SPECIALSPONSOR_REWARDINFO();
			return;
		}
		else if (parser.err != 0)
		{
			Singleton<LogManager>.Instance.LogUnity("NetMsg Error : " + parser.err);
			CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(parser, parser.err), (ConstEHeader.EHTYPE)171);
			return;
		}

		new UI_SupportSystemResult(parser);
	}

	public void GAME_REQ_SPONSORSHIP_SPECIALSPONSOR_REWARDINFO()
	{
		NetMessage.sGAME_REQ_SPONSORSHIP_SPECIALSPONSOR_REWARDINFO pack = new NetMessage.sGAME_REQ_SPONSORSHIP_SPECIALSPONSOR_REWARDINFO(new Interface.AsyncSocketErrorEventHandler(OnError));
		pack.MakeByteStream(m_CClient);
	}

	private void OnGameAnsSponsorshipSpecialsponsorRewardinfo(object o, NetMessage.CPacketWrapper packet)
	{
		var parser = new NetMessage.sGAME_ANS_SPONSORSHIP_SPECIALSPONSOR_REWARDINFO(OnError);
		parser.ParseByteStream(ref packet.data);

		if (parser.err != 0)
		{
			Singleton<LogManager>.Instance.LogUnity("NetMsg Error : " + parser.err);
			CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(parser, parser.err), (ConstEHeader.EHTYPE)171);
			return;
		}

		// A true haveGotRewareded shows the special result UI; otherwise only UI event 55 is
		// raised.
		if (parser.haveGotRewareded)
		{
			new UI_SupportSystemSpecialResult(parser);
		}
		else
		{
			CSceneMgr.Instance.UIEvent((ConstEHeader.EHTYPE)55, string.Empty);
		}
	}

	public void GAME_REQ_SPONSORSHIP_RANKING_LIST()
	{
		NetMessage.sGAME_REQ_SPONSORSHIP_RANKING_LIST pack = new NetMessage.sGAME_REQ_SPONSORSHIP_RANKING_LIST(new Interface.AsyncSocketErrorEventHandler(OnError));
		pack.MakeByteStream(m_CClient);
	}

	private void OnGameAnsSponsorshipRankingList(object o, NetMessage.CPacketWrapper packet)
	{
		var parser = new NetMessage.sGAME_ANS_SPONSORSHIP_RANKING_LIST(OnError);
		parser.ParseByteStream(ref packet.data);

		if (parser.err != 0)
		{
			Singleton<LogManager>.Instance.LogUnity("NetMsg Error : " + parser.err);
			// 메시지 박스 팝업
			CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(parser, parser.err), (ConstEHeader.EHTYPE)171);
			return;
		}

		// RankInfo is stored before UI event 54 is raised, so listeners read the new ranking list.
		Singleton<SupportSystemManager>.Instance.RankInfo = parser;
		CSceneMgr.Instance.UIEvent((ConstEHeader.EHTYPE)54, string.Empty);
	}

	public void GAME_REQ_TOUR_INFO()
	{
		// Sends the tour info request with no extra fields set.
		NetMessage.sGAME_REQ_TOUR_INFO pack = new NetMessage.sGAME_REQ_TOUR_INFO(new Interface.AsyncSocketErrorEventHandler(OnError));
		pack.MakeByteStream(m_CClient);
	}

}
