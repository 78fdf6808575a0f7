/*
 * Carries the round-play part of the client's packet traffic. Request methods build a message and
 * serialize it onto m_CClient; the On… handlers parse an incoming packet's bytes and push the
 * result into singleton managers and the active SceneMainGame. A round runs from room start,
 * through hole loading info, each player's loading progress, hole play, shots (EX, EX2, motion,
 * result) and the hole result, to the multi-game finish answer that applies results, rank, coupons
 * and the boast. State is shared through RoomManager, RealRoomManager, ResultViewData and similar
 * singletons, so each handler relies on earlier ones having filled them. Several handlers cast
 * CurrentScene to SceneMainGame and call it directly, so the main game scene must be active when
 * those packets arrive.
 */
using UnityEngine;
using System;
using System.Collections;
using NetMessage;
using Interface;
using gs;


public partial class CNetwork : Singleton<CNetwork> {

    //-----------------------------
    // SendMsg
    //-----------------------------
	#region SendMsg

    #region GAME_REQ_MULTI_GAME_FINISH

	public void GAME_REQ_MULTI_GAME_FINISH()
	{
		sGAME_REQ_MULTI_GAME_FINISH msg = new sGAME_REQ_MULTI_GAME_FINISH(OnError);

		msg.MakeByteStream(m_CClient);

		// The local PvP match is ended as soon as the request is sent, without waiting for the
		// finish answer.
		Singleton<PvpMatchMgr>.Instance.EndPvpMatch();
	}

	public void OnGameAnsMultiGameFinish( object o, CPacketWrapper packet )
	{
		sGAME_ANS_MULTI_GAME_FINISH ans = new sGAME_ANS_MULTI_GAME_FINISH (OnError);
		ans.ParseByteStream(ref packet.data);
		
		// Any nonzero err shows a message box and returns before any result, record or coupon is
		// applied.
		if( ans.err != 0 )
		{
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(ans, ans.err), ConstEHeader.EHTYPE.GAME);
			return;
		}


		// Course, tee and hole count come from ResultViewData rather than the answer, so it must
		// already hold this round's data.
		int nCourseIndex = Singleton<ResultViewData>.Instance.CourseIndex;
		int nTeePos = Singleton<ResultViewData>.Instance.mTour.m_byTee;
		int nHoleCount = Singleton<ResultViewData>.Instance.HoleCount;

		// 경험치 설정
		Singleton<RoomManager>.Instance.MyPlayer.SetGameResult(ans.level, ans.exp, ans.gMoney, ans.coin, ans.star, ans.drink);
		// 레코드 설정
		Singleton<RecordDataManager>.Instance.SettingRecordData(nCourseIndex);

		// With no rank info loaded, the friend-ranking record step is skipped entirely.
		FriendRankData myRankInfo = Singleton<FriendManager>.Instance.m_kMyRankInfo;
		if( myRankInfo != null )
		{
			int t_weightVictryPoint = 0;
			int t_nWeightPoint = 0;
			bool t_bNewRecord = false;

			// The out values start as the course's base weights and then have the round's score
			// and play point added. For example, a weight of 2 plus a TotalScore of 68 gives 70.
			Singleton<FriendRankingManager>.Instance.GetCourseWeightValue( nCourseIndex, nTeePos, nHoleCount, out t_weightVictryPoint, out t_nWeightPoint );
			//가중치 계산에 사용 될 승수를 저장한다.
			t_weightVictryPoint += Singleton<ResultViewData>.Instance.TotalScore;
			t_nWeightPoint += (int)Singleton<ResultViewData>.Instance.PlayPoint;
			//대회와 크라운 셋업전에서는 기록을 설정하면 안된다.
			if( Singleton<ResultViewData>.Instance.mTour.m_eGameType != gs.Tournament.GAME_TYPE.GAME_TYPE_TOURNAMENT &&
				Singleton<ResultViewData>.Instance.mTour.m_eGameType != gs.Tournament.GAME_TYPE.GAME_TYPE_CROWN_SETUP )
			{

				// A lower weighted score wins, and a tie is broken by a higher point. Stored
				// 70/500 against 70/520 is a new record; 71/900 is not.
				if( t_weightVictryPoint < myRankInfo.score ||
					( t_weightVictryPoint == myRankInfo.score && t_nWeightPoint > myRankInfo.point ) )
				{
					t_bNewRecord = true;
				}
			}


			if( t_bNewRecord == true )
			{
				// The course index and tee are stored as bytes.
				myRankInfo.courseIndex = (byte)nCourseIndex;
				myRankInfo.teePos = (byte)nTeePos;
				myRankInfo.score = t_weightVictryPoint;
				myRankInfo.point = t_nWeightPoint;
			}
		}

		// Set whether or not a record was made, so the lobby sees the tournament exit after every
		// successful finish.
		LobbyActionMgr.Instance.mTournamentExit = true;

		// 쿠폰 승수 누적
		if( Singleton<CouponManager>.Instance != null &&
			Singleton<ResultViewData>.Instance.mTour != null )
		{
			// Coupon condition accumulation runs before the coupon check below, with the same hole
			// count and game mode derived from the tour's type and mode.
			Singleton<CouponManager>.Instance.CheckCondition(nHoleCount, Singleton<GameModeInfoManager>.Instance.GetGameMode(Singleton<ResultViewData>.Instance.mTour.m_eGameType, Singleton<ResultViewData>.Instance.mTour.m_eGameMode));
		}

		// 쿠폰 체크
		if( Singleton<CouponManager>.Instance != null &&
			Singleton<ResultViewData>.Instance.mTour != null )
		{
			if( Singleton<CouponManager>.Instance.CheckCoupon(nHoleCount, Singleton<GameModeInfoManager>.Instance.GetGameMode(Singleton<ResultViewData>.Instance.mTour.m_eGameType , Singleton<ResultViewData>.Instance.mTour.m_eGameMode)) == true )
			{
				// The earned coupon is taken first, then the coupon event info is requested again
				// to refresh whether it was obtained.
				Singleton<CouponManager>.Instance.TakeCoupon(Singleton<CouponManager>.Instance.GetCoupon);

				// 획득 여부 갱신
				GAME_REQ_COUPON_EVENT_INFO();
			}
			else
			{
				Singleton<LogManager>.Instance.LogWarning("There is no Coupon Condition.");
			}
		}

		// 내 마지막 선택된 메뉴 보여주기 무조건
		Singleton<TourManager>.Instance.ActSelectGameMode = TOUR_PLAY_STATE.PLAY_STATE_GAMEFINISH;
		// The tour and world-rank menus are both set to the finished state unconditionally; the
		// PvP tournament menu is set only for the PVPCROWN mode.
		Singleton<WorldRankManager>.Instance.ActSelectGameMode = WORLDRANK_PLAY_STATE.PLAY_STATE_GAMEFINISH;

		if( Singleton<ResultViewData>.Instance.mTour.m_eGameMode == eGAME_MODE_.GAME_MODE_PVPCROWN )
		{
			Singleton<PVPTournamentMgr>.Instance.ActSelectGameMode = PVPTOURNAMENT_PLAY_STATE.PLAY_STATE_GAMEFINISH;
		}

		// 자랑 하기 로비 메시지
		GAME_REQ_BOAST(eBOAST_TYPE.eBOAST_TYPE_LOBBY);
	}

	#endregion


	#region GAME_ROOM_AND_HOLE

	public void GAME_REQ_ROOM_START()
	{
		// The block reservation is raised before sending and is cleared by
		// SetBlockReservation(false) when the room-start notice arrives.
		Singleton<CNetwork>.Instance.SetBlockReservation(22034, true);
		sGAME_REQ_ROOM_START msg = new sGAME_REQ_ROOM_START(OnError);
		short freeItemIndex = Singleton<InvenManager>.Instance.GetInventoryIndexPlayFreeItem();
		msg.MakeByteStream(m_CClient);
		Singleton<LogManager>.Instance.LogUnity("Room Start Req");
	}

	public void OnGameNotRoomStart( object o, CPacketWrapper packet )
	{
		// Clears the reservation raised in GAME_REQ_ROOM_START, then resets the own player's AI
		// flag and the game history before the room starts.
		SetBlockReservation(false);
		sGAME_NOT_ROOM_START not = new sGAME_NOT_ROOM_START(OnError);
		not.ParseByteStream(ref packet.data);

		Singleton<RoomManager>.Instance.MyPlayer.GetJoinInfo().aiPlayer = false;
		Singleton<GameHistoryManager>.Instance.ClearHistory();
		OnGameNotRoomStart(not);
		Singleton<ScheduleMgr>.Instance.SetRoundRewardPush();

		if( UI_FriendlyMatchStartBtn.Instance != null )
		{
			UI_FriendlyMatchStartBtn.Instance.Enable = false;
		}

		// Special-rule hole scores from a previous round are dropped only under the long-putting
		// or near-pin rule.
		if( Singleton<RoomManager>.Instance.IsLongPuttingOrNearPinRule() )
		{
			Singleton<SpecialGameRule>.Instance.m_ListSpecialGameRuleHoleScore.Clear();
		}
	}

	public void OnGameNotRoomStart( sGAME_NOT_ROOM_START msg )
	{
		// RoomManager starts the room before the engine reacts, so the engine sees the started
		// room.
		Singleton<RoomManager>.Instance.StartRoom();
		CEngine.Instance.OnGameNotRoomStart();
	}

	// A player joins the room (the PvP match's opponent), with the winning streak the PvP round's result reads; a
	// friendly or custom room's player joins its waiting room (RealRoomManager, whose players its round starts with).
	public void OnGameNotRoomJoin( object o, CPacketWrapper packet )
	{
		sGAME_NOT_ROOM_JOIN not = new sGAME_NOT_ROOM_JOIN(OnError);
		not.ParseByteStream(ref packet.data);

		NetPlayerBase player = new NetPlayerBase(not.joinInfo);
		player.SetWinningStreakCount(not.currentWinningStreak);
		// Both branches have the type RoomManager, so a RealRoomManager is used through
		// RoomManager's AddPlayer.
		RoomManager room = Singleton<RealRoomManager>.Instance.RoomInfo != null ? Singleton<RealRoomManager>.Instance : Singleton<RoomManager>.Instance;
		room.AddPlayer(player);
	}

	public void OnGameNotRoomUpdate( object o, CPacketWrapper packet )
	{
		sGAME_NOT_ROOM_UPDATE not = new sGAME_NOT_ROOM_UPDATE(OnError);
		not.ParseByteStream(ref packet.data);

		Singleton<LogManager>.Instance.Log("##############Room Update Not[name:" + CUtilPlugin.Instance.MakeString(not.joinInfo.loginId) + " ai:" + not.joinInfo.aiPlayer + "]");
		// Updates the player whose join info the notice carries; the log shows that player's name
		// and AI flag.
		Singleton<RoomManager>.Instance.UpdatePlayer(not.joinInfo);
	}

	public void OnGameNotPlayerclose( object o, CPacketWrapper packet )
	{
		sGAME_NOT_PLAYERCLOSE not = new sGAME_NOT_PLAYERCLOSE(OnError);
		not.ParseByteStream(ref packet.data);

		// An unknown uniqueId is ignored. A closing player stays in the room but is flagged as AI,
		// the reverse of what room start does for the own player.
		NetPlayerBase player = Singleton<RoomManager>.Instance.GetPlayerByUniqueId(not.uniqueId);
		if( player != null )
		{
			player.GetJoinInfo().aiPlayer = true;
		}
	}

	public void OnGameNotGameHoleLoadingInfo( object o, CPacketWrapper packet )
	{
		sGAME_NOT_GAME_HOLE_LOADING_INFO not = new sGAME_NOT_GAME_HOLE_LOADING_INFO(OnError);
		not.ParseByteStream(ref packet.data);

		// Incremented once here, so IsExtraHole, the overload and the log all see the shifted
		// value; a 0 in the packet becomes 1.
		not.startHoleIndex++;

		if( Singleton<RoomManager>.Instance.IsGambleMatchMode() )
		{
			// In gamble mode, loading info for an extra hole is only saved by GambleMatchManager
			// instead of being applied now.
			if( Singleton<GambleMatchManager>.Instance.IsExtraHole(not.startHoleIndex) )
			{
				Singleton<GambleMatchManager>.Instance.DrawLoadingInfoSave(not);
			}
			else
			{
				OnGameNotGameHoleLoadingInfo(not);
			}
		}
		else
		{
			OnGameNotGameHoleLoadingInfo(not);
		}

		Singleton<LogManager>.Instance.Log("OnGameNotGameHoleLoadingInfo : " + not.courseIndex + ", " + not.startHoleIndex + ", " + not.holeArrayIndex + ", " + not.envHolecupIndex + ", " + not.envWindPower + ", " + not.envWindDirection);

		// The last shot info is cleared on RoomManager for a GAME_TYPE_ROOM game; otherwise,
		// including when CurGameType is null, it is cleared on RealRoomManager.
		if( Singleton<RoomManager>.Instance.CurGameType != null &&
			Singleton<RoomManager>.Instance.CurGameType.m_eGameType == gs.Tournament.GAME_TYPE.GAME_TYPE_ROOM )
		{
			Singleton<RoomManager>.Instance.mLastShotInfo = null;
		}
		else
		{
			Singleton<RealRoomManager>.Instance.mLastShotInfo = null;
		}
	}

	public void OnGameNotGameHoleLoadingInfo( sGAME_NOT_GAME_HOLE_LOADING_INFO msg )
	{
		// Starting-point ids are replaced only in long-putting or near-pin game modes.
		if( Singleton<RoomManager>.Instance.IsLongPuttingGameMode() || Singleton<RoomManager>.Instance.IsNearPinGameMode() )
		{
			Singleton<SpecialGameRule>.Instance.m_nCurrentStartingPointIDs = msg.positionIdSet;
		}

		Singleton<RoomManager>.Instance.HoleLoadInfo = msg;
		CEngine.Instance.OnGameNotGameHoleLoadingInfo();

		Singleton<LogManager>.Instance.LogWarning("Game Loading Start : " + msg.uniqueId + ", " + Singleton<RoomManager>.Instance.MyPlayer.UniqueID + ", " + msg.holeArrayIndex);

		// Only when the notice's uniqueId is the own player does every room player with a CPlayer
		// object get the loading call; players without one are skipped.
		if( Singleton<RoomManager>.Instance.MyPlayer.UniqueID == msg.uniqueId )
		{
			IDictionaryEnumerator playerEnum = Singleton<RoomManager>.Instance.GetPlayerEnumerator();
			while( playerEnum.MoveNext() )
			{
				NetPlayerBase player = (NetPlayerBase)playerEnum.Entry.Value;
				if( player != null )
				{
					CPlayer t_cObj = CPlayerManager.GetRoomPlayerByUniqueId(player.UniqueID);
					if( t_cObj != null )
					{
						t_cObj.GAME_NOT_GAME_HOLE_LOADING_INFO();
					}
				}
			}
		}
	}

	public void OnGameAnsGameLoading( object o, CPacketWrapper packet )
	{
		sGAME_ANS_GAME_LOADING ans = new sGAME_ANS_GAME_LOADING(OnError);
		ans.ParseByteStream(ref packet.data);

		if( ans.err != 0 )
		{
			// Error codes 42, 71 and 70 are only logged; every other nonzero err shows a message
			// box.
			if( ans.err == 42 || ans.err == 71 || ans.err == 70 )
			{
				Singleton<LogManager>.Instance.LogError(Make_PacketErrorMessage(ans, ans.err));
				return;
			}

			CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(ans, ans.err), ConstEHeader.EHTYPE.GAME);
			return;
		}
	}

	public void GAME_REQ_GAME_LOADING()
	{
		// A network status update is sent before the loading report. The percent is always 100, so
		// this request reports finished loading.
		GAME_REQ_NETWORK_STATUS_UPDATE();

		sGAME_REQ_GAME_LOADING msg = new sGAME_REQ_GAME_LOADING(OnError);
		msg.percent = 100;
		msg.MakeByteStream(m_CClient);
		Singleton<LogManager>.Instance.LogUnity("Game Loading Req");
	}

	public void OnGameNotGameLoading( object o, CPacketWrapper packet )
	{
		sGAME_NOT_GAME_LOADING not = new sGAME_NOT_GAME_LOADING(OnError);
		not.ParseByteStream(ref packet.data);

		Singleton<LogManager>.Instance.LogUnity("Game Loading Not : " + not.uniqueId + ", " + not.percent);

		// The notice is forwarded only when both the room's NetPlayerBase and the CPlayer object
		// exist for that uniqueId.
		NetPlayerBase player = Singleton<RoomManager>.Instance.GetPlayerByUniqueId(not.uniqueId);
		if( player != null )
		{
			CPlayer t_cObj = CPlayerManager.GetRoomPlayerByUniqueId(not.uniqueId);
			if( t_cObj != null )
			{
				t_cObj.GAME_NOT_GAME_LOADING(not);
			}
		}
	}

	public void GAME_REQ_GAME_HOLE_PLAY()
	{
		sGAME_REQ_GAME_HOLE_PLAY msg = new sGAME_REQ_GAME_HOLE_PLAY(OnError);
		msg.MakeByteStream(m_CClient);
		Singleton<LogManager>.Instance.LogUnity("Req Game Hole Play");
	}

	public void OnGameNotGameHolePlay( object o, CPacketWrapper packet )
	{
		sGAME_NOT_GAME_HOLE_PLAY not = new sGAME_NOT_GAME_HOLE_PLAY(OnError);
		not.ParseByteStream(ref packet.data);

		Singleton<LogManager>.Instance.LogUnity("OnHolePlay : " + not.uniqueId);
		// Play time is reset to the server's startTime, and the previous-hole reward is stored in
		// GambleMatchManager in every mode.
		Singleton<GameHistoryManager>.Instance.ResetPlayTime(not.startTime);
		Singleton<GambleMatchManager>.Instance.StackHoleReward = not.preholeReward;
		((CSceneMgr.Instance.CurrentScene) as SceneMainGame).GAME_NOT_GAME_HOLE_PLAY(not);

		// When the room was waiting on a player during loading, the flag is cleared, UpdatePlayer
		// is scheduled with a delay of 1000, and the scene's hole start time is set from the
		// history.
		if( Singleton<RoomManager>.Instance.mLoadingWaitPlayer )
		{
			Singleton<RoomManager>.Instance.mLoadingWaitPlayer = false;
			Singleton<ScheduleMgr>.Instance.AddFunc(new ReserveFunc(UpdatePlayer), 1000, false);

			SceneMainGame scene = (CSceneMgr.Instance.CurrentScene) as SceneMainGame;
			if( scene != null )
			{
				scene.SetHoleStartTime(Singleton<GameHistoryManager>.Instance.GetStartTime());
			}
		}
	}

	public void OnGameNotGameHoleResult( object o, CPacketWrapper packet )
	{
		sGAME_NOT_GAME_HOLE_RESULT not = new sGAME_NOT_GAME_HOLE_RESULT(OnError);
		not.ParseByteStream(ref packet.data);

		// Bounded by both count and the array length, so a short array is logged without going
		// past its end.
		for( int i = 0; i < not.count && i < not.data.Length; i++ )
		{
			Singleton<LogManager>.Instance.Log("OnGameNotHoleResult Before Sorting " + i + " : " + CUtilPlugin.Instance.MakeString(not.data[i].loginId) + ", " + not.data[i].holeResult + ", " + not.data[i].totalCompensation + ", " + not.data[i].score + ", " + not.data[i].shot);
		}

		// Clamps count to the array length so the copy, sort and later loops never index past the
		// data; count 4 with 3 entries becomes 3.
		if( not.data.Length < not.count )
		{
			Singleton<LogManager>.Instance.LogUnityError("OnGameNotGameHoleResult: msg.data.Length < msg.count=[" + not.count + "]");
			not.count = (byte)not.data.Length;
		}

		// Only the first count entries are copied, sorted and written back; any entries beyond
		// count stay where they were.
		sGAME_NOT_GAME_HOLE_RESULT._DATA[] sortedData = new sGAME_NOT_GAME_HOLE_RESULT._DATA[not.count];
		for( int i = 0; i < not.count; i++ )
		{
			sortedData[i] = not.data[i];
		}

		// Under the long-putting or near-pin rule, entries sort only by totalCompensation, highest
		// first. Otherwise they sort by holeResult ascending, with ties by totalCompensation
		// descending: (1,50),(0,10),(0,30) becomes (0,30),(0,10),(1,50). Array.Sort is unstable,
		// so fully equal entries may swap.
		Array.Sort(sortedData, ( user1, user2 ) =>
		{
			if( Singleton<RoomManager>.Instance.IsLongPuttingOrNearPinRule() )
			{
				return user1.totalCompensation.CompareTo(user2.totalCompensation) * -1;
			}

			if( user1.holeResult != user2.holeResult )
			{
				return user1.holeResult.CompareTo(user2.holeResult);
			}

			return user1.totalCompensation.CompareTo(user2.totalCompensation) * -1;
		});

		for( int i = 0; i < not.count; i++ )
		{
			not.data[i] = sortedData[i];
		}

		for( int i = 0; i < not.count; i++ )
		{
			Singleton<LogManager>.Instance.Log("OnGameNotHoleResult After Sorting " + i + " : " + CUtilPlugin.Instance.MakeString(not.data[i].loginId) + ", " + not.data[i].holeResult + ", " + not.data[i].totalCompensation + ", " + not.data[i].score + ", " + not.data[i].shot);
		}

		((CSceneMgr.Instance.CurrentScene) as SceneMainGame).GAME_NOT_GAME_HOLE_RESULT(not);

		// Team totals are refreshed from TeamMatchManager after the scene has processed the hole
		// result.
		if( Singleton<RoomManager>.Instance.IsTeamPlaying() )
		{
			Singleton<RoomManager>.Instance.GetTeamData(eSLOT_TEAM.eSLOT_TEAM_A).SetScore(Singleton<TeamMatchManager>.Instance.GetTeamTotalScore(eSLOT_TEAM.eSLOT_TEAM_A));
			Singleton<RoomManager>.Instance.GetTeamData(eSLOT_TEAM.eSLOT_TEAM_B).SetScore(Singleton<TeamMatchManager>.Instance.GetTeamTotalScore(eSLOT_TEAM.eSLOT_TEAM_B));
		}

		// Quests and archives see the sorted notice, with count clamped.
		Singleton<QuestManager>.Instance.CheckProgressQuestGameHoleResult(not);
		Singleton<ArchiveManager>.Instance.CheckProgressGameHoleResult(not);
		Singleton<InGameCelebrateMgr>.Instance.Reset();

		if( Singleton<RoomManager>.Instance.IsGambleMatchMode() )
		{
			sGAME_NOT_GAME_HOLE_RESULT._DATA myData = null;
			sGAME_NOT_GAME_HOLE_RESULT._DATA otherData = null;

			// The own entry is matched by comparing the loginId string with MyPlayer.LoginID; any
			// other entry becomes otherData, and the last one wins if there are more than two.
			for( int i = 0; i < not.count; i++ )
			{
				if( CUtilPlugin.Instance.MakeString(not.data[i].loginId) == Singleton<RoomManager>.Instance.MyPlayer.LoginID )
				{
					myData = not.data[i];
				}
				else
				{
					otherData = not.data[i];
				}
			}

			// The gamble hole check runs only when both entries were found and neither won the
			// current hole.
			if( myData != null && otherData != null && !myData.currHoleWin && !otherData.currHoleWin )
			{
				((CSceneMgr.Instance.CurrentScene) as SceneMainGame).CheckGambleHoleResult();
			}
		}
	}

	#endregion


    #region GAME_REQ_BEFORE_SHOT_NETWORK_CHECK
    public void GAME_REQ_BEFORE_SHOT_NETWORK_CHECK()
    {
        sGAME_REQ_BEFORE_SHOT_NETWORK_CHECK msg = new sGAME_REQ_BEFORE_SHOT_NETWORK_CHECK(OnError);
        msg.MakeByteStream(m_CClient);

        // When a gauge drawing type is active, screen capture is ended and the own player's
        // animation is resumed after the check request is sent.
        if (CEngine.Instance.m_nDrawingTypeOnGauge > 0)
        {
            CEngine.Instance.EndScreenCapture();

            if (CPlayerManager.MyPlayerInstance() != null)
                CPlayerManager.MyPlayerInstance().ResumeCurAnimation();
        }
    }
    #endregion

    #region OnGameAnsBeforeShotNetworkCheck
    private void OnGameAnsBeforeShotNetworkCheck(object o, CPacketWrapper packet)
    {
        sGAME_ANS_BEFORE_SHOT_NETWORK_CHECK ans = new sGAME_ANS_BEFORE_SHOT_NETWORK_CHECK(OnError);
        ans.ParseByteStream(ref packet.data);

        // The own shot is performed only when this answer arrives, so it waits on the server's
        // reply to the before-shot check.
        if (CPlayerManager.MyPlayerInstance() != null)
            CPlayerManager.MyPlayerInstance().DoMyShot();
    }
    #endregion



	#region GAME_REQ_GAME_SHOT

	public void GAME_REQ_GAME_SHOT_EX(sGAME_REQ_GAME_SHOT_EX msg)
	{
		Singleton<LogManager>.Instance.LogUnity("SEND SHOT");

		msg.MakeByteStream(m_CClient);
		// In PvP or gamble matches, play time and the hole start time restart at the local time of
		// each sent shot.
		if( Singleton<PvpMatchMgr>.Instance.IsPvpMatch() == true ||
			Singleton<RoomManager>.Instance.IsGambleMatchMode() == true )
		{
			Singleton<GameHistoryManager>.Instance.ResetPlayTime(DateTime.Now);
			((CSceneMgr.Instance.CurrentScene) as SceneMainGame).SetHoleStartTime();
		}
	}

	public void GAME_REQ_GAME_SHOT_EX2(sGAME_REQ_GAME_SHOT_EX2 msg)
	{
		Singleton<LogManager>.Instance.LogUnity("SEND SHOT2");

		msg.MakeByteStream(m_CClient);
	}

	void OnGameAnsGameShotEx2( object o, CPacketWrapper packet )
	{
		sGAME_ANS_GAME_SHOT_EX2 ans = new sGAME_ANS_GAME_SHOT_EX2 (OnError);
		ans.ParseByteStream(ref packet.data);

		Singleton<LogManager>.Instance.LogUnity("OnGameAnsGameShotEx2 : " + ans.err);
		
		

		// Errors 412 and 428 show a box with different header types and keep the connection.
		if( ans.err == 412 )
		{
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(ans, ans.err), ConstEHeader.EHTYPE.GAME);
			return;
		}

		if( ans.err == 428 )
		{
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(ans, ans.err), ConstEHeader.EHTYPE.DEFAULT);
			return;
		}

		// Any other nonzero err sets the server type to 20000, disconnects with that same value,
		// then shows a disconnect box.
		if( ans.err != 0 )
		{
			Singleton<LogManager>.Instance.LogUnity("OnGameAnsGameShotEx2 ERROR : " + ans.err);
			// 타입을 변경
			UI_MessageBoxOnCloseSocket.m_iServerType = 20000;
			Singleton<CNetwork>.Instance.DisconnetServer(UI_MessageBoxOnCloseSocket.m_iServerType);

            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(ans, ans.err), ConstEHeader.EHTYPE.SERVER_DISCONNECT);
			return;
		}
	}

	public void GAME_REQ_GAME_SHOT_RESULT(sGAME_REQ_GAME_SHOT_RESULT msg)
	{
		msg.MakeByteStream(m_CClient);
	}

	public void GAME_REQ_GAME_SHOT_MOTION(sGAME_REQ_GAME_SHOT_MOTION msg)
	{
		msg.MakeByteStream(m_CClient);
	}

	void OnGameAnsGameShotMotion( object o, CPacketWrapper packet)
	{
		sGAME_ANS_GAME_SHOT_MOTION ans = new sGAME_ANS_GAME_SHOT_MOTION (OnError);
		ans.ParseByteStream(ref packet.data);
		
		// A nonzero motion error only shows a message box; the connection is kept.
		if( ans.err != 0 )
		{
			Singleton<LogManager>.Instance.LogUnity("OnGameAnsGameShotMotion ERROR : " + ans.err);
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(ans, ans.err), ConstEHeader.EHTYPE.GAME);
			return;
		}
	}

	#endregion

	public void GAME_REQ_GAME_UNPLAYABLE(sGAME_REQ_GAME_UNPLAYABLE msg)
	{
		msg.MakeByteStream(m_CClient);
	}

	void OnGameNotGameShotEx(object o, CPacketWrapper packet)
	{
		sGAME_NOT_GAME_SHOT_EX not = new sGAME_NOT_GAME_SHOT_EX( OnError );
		not.ParseByteStream(ref packet.data);

		Singleton<LogManager>.Instance.LogUnity("OnShotEx : " + not.uniqueId);
		((CSceneMgr.Instance.CurrentScene) as SceneMainGame).GAME_NOT_GAME_SHOT_EX( not );

		// The waiting UI is created after a shot notice only if none exists;
		// OnGameNotGameShotResult destroys it.
		if (UI_Waiting.Instance == null)
		{
			new UI_Waiting( GuiManager.Instance.Canvas );
		}
	}

	void OnGameNotGameShotEx2( object o, CPacketWrapper packet)
	{
		sGAME_NOT_GAME_SHOT_EX2 not = new sGAME_NOT_GAME_SHOT_EX2( OnError);
		not.ParseByteStream(ref packet.data);

		Singleton<LogManager>.Instance.LogUnity("OnShotEx2 : " + not.uniqueId);
		((CSceneMgr.Instance.CurrentScene) as SceneMainGame).GAME_NOT_GAME_SHOT_EX2(not);

		// This applies only in a PvP match when endAreaType is 7. The text shows when the
		// shooter's name differs from the own nickname and the current player is the own player
		// instance.
		if(Singleton<PvpMatchMgr>.Instance.IsPvpMatch() && not.shotInfo.endAreaType == 7)
		{
			CPlayer t_cObj = CPlayerManager.GetRoomPlayerByUniqueId(not.uniqueId);
			
			if(t_cObj != null && t_cObj.GetPlayerName() != Singleton<RoomManager>.Instance.MyPlayer.m_strNick && CPlayerManager.CurPlayerInstance() == CPlayerManager.MyPlayerInstance())
			{
				// The localized format takes the shooter's name and shot count; the animation gets
				// a duration value of 3000.
				string sText = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2204"), t_cObj.GetPlayerName(), t_cObj.GetShotCount());

                new GuiOneShotTextAni(GuiManager.Instance.Canvas, sText, string.Empty, new Color32(255,255,0,0), 3000, null);
			}
		}

	}

	void OnGameNotGameShotResult(object o, CPacketWrapper packet)
	{
		sGAME_NOT_GAME_SHOT_RESULT not = new sGAME_NOT_GAME_SHOT_RESULT( OnError);
		not.ParseByteStream(ref packet.data);

		Singleton<LogManager>.Instance.LogUnity("OnShotResult : " + not.uniqueId);
		((CSceneMgr.Instance.CurrentScene) as SceneMainGame).GAME_NOT_GAME_SHOT_RESULT(not);

        // Removes the waiting UI raised by the shot notice, if it is still present.
        if( UI_Waiting.Instance != null )
        {
			UI_Waiting.Instance.Destroy(false);
		}
	}

	#endregion
}
