/*
 * Parses game-server packets for the match and profile flow and applies them to the client's
 * singleton managers and the current scene. Every handler follows the same order: build the
 * message with OnError, parse it with ParseByteStream from the packet bytes, then act on the
 * parsed fields. The handlers cover match results, shot timeouts, turn changes, double-par and
 * unplayable notices, a block notice, and inventory lists for fashion, cover, club, use, function,
 * golf bag and etc items. Outgoing requests are written to m_CClient with MakeByteStream. Most
 * inventory handlers do nothing while IntroTutorialMgr.mNewUserCheck is set.
 */
using UnityEngine;
using System;
using System.Timers;
using gs;
using gs.Tournament;
using Interface;
using NetMessage;
using GAME_TYPE = gs.Tournament.GAME_TYPE;

public partial class CNetwork : Singleton<CNetwork>
{
    /// <summary>
    /// Connection that the outgoing requests in this class are written to through MakeByteStream.
    /// </summary>
    private CClient m_CClient = null;

    

    /// <summary>
    /// Match-end handler. It resets ResultData, reloads the local hole history, looks up the
    /// tournament, stores the result and sets the lobby division for the game type. It then starts
    /// or ends PvP state, saves event-match data, updates quests, the VIP value and the archive,
    /// and finally chooses between a ceremony and EndGame.
    /// </summary>
    void OnGameNotGameResult(object o, CPacketWrapper packet)
    {
	Singleton<LogManager>.Instance.LogUnity("OnGameResult");

	sGAME_NOT_GAME_RESULT msg = new sGAME_NOT_GAME_RESULT(OnError);
	msg.ParseByteStream(ref packet.data);
	Singleton<LogManager>.Instance.LogWarning("Game Not Game Result " + msg.tournamentId);

	// ResultData is cleared and the local history reloaded before anything reads them, so the hole
	// checks further down see this game's history.
	Singleton<ResultData>.Instance.Init();
	Singleton<GameHistoryManager>.Instance.LoadLocalGameHistory();
	
	Tournament _tourElement = Singleton<DivisionManager>.Instance.GetTournament(msg.tournamentId);
	// An unknown tournament id ends the game at once, so no result, quest or division state is
	// written for it.
	if (_tourElement == null)
	{
	    Singleton<LogManager>.Instance.LogCrash("OnGameNotGameResult [Invalid Tournament ID:" + msg.tournamentId + "]");

	    CEngine.Instance.EndGame();
	    return;
	}

	// A non-zero additionalId takes the overload that also passes the tournament's game type; a
	// zero value takes the plain overload.
	if (msg.additionalId != 0)
	{
	    // 친선
	    Singleton<ResultData>.Instance.SetGameResult(msg, _tourElement.m_eGameType);
	}
	else
	{
	    Singleton<ResultData>.Instance.SetGameResult(msg);
	}

	// Long-putting and near-pin games also request the course record.
	if (_tourElement.IsLongputtingGame() ||
	    _tourElement.IsNearPinGame())
	{
	    GAME_REQ_GAME_RECORD_COURSE();
	}

	// Sets LobbyActionMgr.DivisionID to the first division of the mode that matches the game type.
	// When no division is found, the previous DivisionID is kept, except in the near-pin case.
	if (_tourElement.m_eGameType == GAME_TYPE.SHORT_PUTTING)
	{
	    Division division = Singleton<DivisionManager>.Instance.GetFirstDivision(MAINMODE_TYPE.SHORT_PUTTING);
	    if (division != null)
	    {
		LobbyActionMgr.Instance.DivisionID = division.ID;
	    }
	}
	else if (Singleton<RoomManager>.Instance.IsCustomMatch(_tourElement.m_eGameType) == true)
	{
	    Division division = Singleton<DivisionManager>.Instance.GetFirstDivision(MAINMODE_TYPE.CUSTOM_MATCH);
	    if (division != null)
	    {
		LobbyActionMgr.Instance.DivisionID = division.ID;
	    }
	}
	else if (_tourElement.m_eGameType == GAME_TYPE.LONG_PUTTING)
	{
	    Division division = Singleton<DivisionManager>.Instance.GetFirstDivision(MAINMODE_TYPE.LONG_PUTTING);
	    if (division != null)
	    {
		LobbyActionMgr.Instance.DivisionID = division.ID;
	    }
	}
	else if (_tourElement.m_eGameType == GAME_TYPE.NEAR_PIN)
	{
	    Division division = Singleton<DivisionManager>.Instance.GetFirstDivision(MAINMODE_TYPE.NEAR_PIN);
	    if (division != null)
	    {
		LobbyActionMgr.Instance.DivisionID = division.ID;
	    }
	    else
	    {
		LobbyActionMgr.Instance.DivisionID = 600;
	    }

	    // 니어핀 임시 로직
	    Singleton<ResultData>.Instance.SetGameResult(msg, GAME_TYPE.NEAR_PIN);
	}
	else if (_tourElement.m_eGameType == GAME_TYPE.PAIR_MATCH)
	{
	    Division division = Singleton<DivisionManager>.Instance.GetFirstDivision(MAINMODE_TYPE.PAIR_MATCH);
	    if (division != null)
	    {
		LobbyActionMgr.Instance.DivisionID = division.ID;
	    }
	}
	else if (_tourElement.m_eGameType == GAME_TYPE.FRIENDLY_MATCH || _tourElement.m_eGameType == GAME_TYPE.CHATTING_MATCH || _tourElement.m_eGameType == GAME_TYPE.PRACTICE_MATCH)
	{
	    Division division = Singleton<DivisionManager>.Instance.GetFirstDivision(MAINMODE_TYPE.SHORT_PUTTING);
	    if (division != null)
	    {
		LobbyActionMgr.Instance.DivisionID = division.ID;
	    }
	}
	else if (Singleton<RoomManager>.Instance.IsCustomMatch(_tourElement.m_eGameType) == true)
	{
	    Division division = Singleton<DivisionManager>.Instance.GetFirstDivision(MAINMODE_TYPE.CUSTOM_MATCH);
	    if (division != null)
	    {
		LobbyActionMgr.Instance.DivisionID = division.ID;
	    }
	}

	// PVP and GAMBLE game modes start PvP match state; every other mode ends it.
	if (_tourElement.m_eGameMode == eGAME_MODE_.PVP ||
	    _tourElement.m_eGameMode == eGAME_MODE_.GAMBLE)
	{
	    Singleton<PvpMatchMgr>.Instance.StartPvpMatch();
	}
	else
	{
	    Singleton<PvpMatchMgr>.Instance.EndPvpMatch();
	}

	// For event-match tournaments, the save order is experienced flag, then play point (cast to
	// int), then total score.
	if (Singleton<EventMatchManager>.Instance.isEventMatchTournament(msg.tournamentId))
	{
	    Singleton<SaveManager>.Instance.SaveExperiencedEventMatch(msg.tournamentId);
	    Singleton<SaveManager>.Instance.SaveEventMatchPoint(msg.tournamentId, (int)msg.data.playPoint);
	    Singleton<SaveManager>.Instance.SaveEventMatchScore(msg.tournamentId, msg.data.totalScore);
	}

	// 일일 업적
	Singleton<QuestManager>.Instance.SetCurQuestList(msg.tournamentId);
	Singleton<QuestManager>.Instance.CheckProgressQuestGameResult(msg);
	Singleton<QuestManager>.Instance.SetRandomQuestHole(_tourElement, 1);

	Singleton<ResultData>.Instance.GameResultVIPValue = msg.membershipExpPercent;

	// Reads kResultData after SetGameResult above has filled it.
	Singleton<ArchiveManager>.Instance.CheckProgressGameResult(Singleton<ResultData>.Instance.kResultData);

	SceneMainGame kSceneMainGame = Singleton<CSceneMgr>.Instance.CurrentScene as SceneMainGame;
	// Without a main-game scene there is nothing to show a ceremony in, so the game ends right
	// away.
	if (kSceneMainGame == null)
	{
	    CEngine.Instance.EndGame();
	    return;
	}

	// This check runs after the Start/EndPvpMatch calls above. PvP and pair matches both go to
	// CheckCeremonyForMatch with the whole message.
	if (Singleton<PvpMatchMgr>.Instance.IsPvpMatch())
	{
	    kSceneMainGame.CheckCeremonyForMatch(msg);
	}
	else if (_tourElement.m_eGameType == gs.Tournament.GAME_TYPE.PAIR_MATCH)
	{
	    kSceneMainGame.CheckCeremonyForMatch(msg);
	}
	else if (_tourElement.m_eGameType == gs.Tournament.GAME_TYPE.FRIENDLY_MATCH ||
	    _tourElement.m_eGameType == gs.Tournament.GAME_TYPE.CHATTING_MATCH ||
	    _tourElement.m_eGameType == gs.Tournament.GAME_TYPE.PRACTICE_MATCH ||
	    _tourElement.m_eGameType == gs.Tournament.GAME_TYPE.CHATTING_MATCH_SHORT ||
	    _tourElement.m_eGameType == gs.Tournament.GAME_TYPE.CUSTOM_MATCH ||
	    _tourElement.m_eGameType == gs.Tournament.GAME_TYPE.CUSTOM_MAKE ||
	    _tourElement.m_eGameType == gs.Tournament.GAME_TYPE.CUSTOM_MATCH_SHORT ||
	    _tourElement.m_eGameType == gs.Tournament.GAME_TYPE.CUSTOM_MAKE_SHORT ||
	    _tourElement.m_eGameType == gs.Tournament.GAME_TYPE.PRACTICE_MATCH_SHORT )
	{
	    // For friendly, chatting, practice and custom types, a ceremony plays only when the
	    // recorded current hole equals msg.count. For example, msg.count 3 and current hole 3
	    // gives CheckCeremony, while current hole 2 gives EndGame.
	    if (Singleton<GameHistoryManager>.Instance.GetCurrentHole() == msg.count)
	    {
		kSceneMainGame.CheckCeremony();
	    }
	    else
	    {
		CEngine.Instance.EndGame();
	    }
	}
	else if (Singleton<GameHistoryManager>.Instance.GetCurrentHole() == _tourElement.m_byHoleCount)
	{
	    if (_tourElement.m_eGameType == gs.Tournament.GAME_TYPE.PAIR_MATCH)
	    {
		kSceneMainGame.CheckGambleHoleResult();
	    }
	    else
	    {
		kSceneMainGame.CheckCeremony();
	    }
	}
	else
	{
	    CEngine.Instance.EndGame();
	}
    }

    //<게임시작>

    /// <summary>
    /// 퍼트 라운드 종료
    /// </summary>
    public void GAME_REQ_GAME_SHOT_TIMEOVER()
    {
	// SetBlockReservation(false) is called before the request is written to m_CClient.
	sGAME_REQ_GAME_SHOT_TIMEOVER msg = new sGAME_REQ_GAME_SHOT_TIMEOVER(OnError);
	SetBlockReservation(false);
	msg.MakeByteStream(m_CClient);
    }

    /// <summary>
    /// 퍼트 라운드 종료 ANS
    /// </summary>
    void OnGameAnsGameShotTimeOver(object o, CPacketWrapper packet)
    {
	sGAME_ANS_GAME_SHOT_TIMEOVER msg = new sGAME_ANS_GAME_SHOT_TIMEOVER(OnError);
	msg.ParseByteStream(ref packet.data);
	// 여러가지 이유로 피스는 보냈는데 모듈에서 응답이 없는 경우에도 아무행동 하지 않는다.
	if (msg.ack == 1)
	{
	    return;
	}

	CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(msg, msg.err));
    }

    /// <summary>
    /// 퍼트 라운드 종료 NOT
    /// </summary>
    void OnGameNotGameShotTimeOver(object o, CPacketWrapper packet)
    {
	sGAME_NOT_GAME_SHOT_TIMEOVER msg = new sGAME_NOT_GAME_SHOT_TIMEOVER(OnError);
	msg.ParseByteStream(ref packet.data);

	// Timeouts are acted on only in PvP or gamble matches, or under the long-putting/near-pin
	// rule. In every other mode the packet is only logged.
	if (Singleton<PvpMatchMgr>.Instance.IsPvpMatch() || Singleton<RoomManager>.Instance.IsGambleMatchMode())
	{
	    // These extra steps run only when the timed-out player is the local player.
	    if (msg.uniqueId == Singleton<RoomManager>.Instance.MyPlayer.UniqueID)
	    {
		// A server count of 3 or more disconnects with the given server type and shows a cancel
		// message. A lower count shows a warning box and play goes on.
		if (msg.count >= 3)
		{
		    UI_MessageBoxOnCloseSocket.m_iServerType = 20000;
		    Singleton<CNetwork>.Instance.DisconnetServer(UI_MessageBoxOnCloseSocket.m_iServerType);
		    CUtil.Instance.CreateMessageBoxOK(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2203", true), ConstEHeader.EHTYPE.COMM_CANCEL_MESSAGE);
		}
		else
		    new UI_MessageBoxOK(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2052", true), ConstEHeader.EHTYPE.TOURNAMENT_PERIOD_OVER, false, false);

		// AFK 시간 Check
		Singleton<GameHistoryManager>.Instance.ResetPlayTime(Singleton<TimeManager>.Instance.GetCurrentTime());
		(Singleton<CSceneMgr>.Instance.CurrentScene as SceneMainGame).SetHoleStartTime(msg.uniqueId);
	    }

	    (Singleton<CSceneMgr>.Instance.CurrentScene as SceneMainGame).GAME_NOT_GAME_SHOT_TIMEOVER(msg);
	}
	else if (Singleton<RoomManager>.Instance.IsLongPuttingOrNearPinRule() == true)
	{
	    (Singleton<CSceneMgr>.Instance.CurrentScene as SceneMainGame).GAME_NOT_GAME_SHOT_TIMEOVER(msg);
	}

	Singleton<LogManager>.Instance.LogUnity("OnGameNotGameShotTimeOver : " + msg.uniqueId);
	Singleton<LogManager>.Instance.LogUnity("My Uid : " + Singleton<RoomManager>.Instance.MyPlayer.UniqueID);
    }

    /// <summary>
    /// 다음차례 알림
    /// 게임데이터(스코어 결과는 별도 함수 GAME_NOT_GAME_RESULT)
    /// ANS없음
    /// </summary>
    void OnGameNotGameNextPlayer(object o, CPacketWrapper packet)
    {
	sGAME_NOT_GAME_NEXT_PLAYER msg = new sGAME_NOT_GAME_NEXT_PLAYER(OnError);
	msg.ParseByteStream(ref packet.data);
	Singleton<LogManager>.Instance.LogUnity("OnNextPlayerNot : " + msg.uniqueId);
	Singleton<LogManager>.Instance.LogUnity("My Uid : " + Singleton<RoomManager>.Instance.MyPlayer.UniqueID);
	Singleton<LogManager>.Instance.LogUnity(string.Format("Time : {0} : {1} : {2}", msg.shotStartTime.hour, msg.shotStartTime.minute, msg.shotStartTime.second));
	Singleton<LogManager>.Instance.LogUnity("curtime : " + Singleton<TimeManager>.Instance.GetCurrentTime());

	// Any waiting popup is destroyed before the turn change is shown.
	if (UI_Waiting.Instance != null)
	    UI_Waiting.Instance.Destroy(false);

	// The PvP and gamble branches differ only in the extra log line after ReadyToLastShot.
	// Keep them in step when changing either one.
	if (Singleton<PvpMatchMgr>.Instance.IsPvpMatch())
	{
	    // The server's shot start time is converted through TimeManager and stored for the new
	    // player, in both the PvP and gamble branches.
	    Singleton<PvpMatchMgr>.Instance.SetStartTime(msg.uniqueId, Singleton<TimeManager>.Instance.SetTime(msg.shotStartTime));

	    // The turn switch runs only when the new player differs from the current one. If the same
	    // player is still current, the scene's GAME_NOT_GAME_NEXT_PLAYER handles the packet
	    // instead.
	    if (CPlayerManager.CurPlayerInstance().GetUniqueId() != msg.uniqueId)
	    {
		if (msg.uniqueId == Singleton<RoomManager>.Instance.MyPlayer.UniqueID)
		{
		    CPlayerManager.SetActiveTopPlayer(Singleton<RoomManager>.Instance.MyPlayer.m_strNick);

		    // If the local player's input is still blocked, ReadyToLastShot is called so the
		    // player can take the shot.
		    if (CPlayerManager.MyPlayerInstance() != null && CPlayerManager.MyPlayerInstance().IsAllowInput() == false)
		    {
			CPlayerManager.MyPlayerInstance().ReadyToLastShot();
			Singleton<LogMgrEX>.Instance.AddLog("ReadyToLastShot ! ", "MatchPlay");
		    }

		    // A stored last shot is applied to the local player and observed, then cleared.
		    // Clearing it stops the same shot from being replayed on a later turn.
		    if (Singleton<RoomManager>.Instance.mLastShotInfo != null)
		    {
			if (CPlayerManager.MyPlayerInstance() != null)
			{
			    CPlayerManager.MyPlayerInstance().ShotInfoSetting(Singleton<RoomManager>.Instance.mLastShotInfo);
			    CPlayerManager.MyPlayerInstance().StartObserveShot(false);
			}
			Singleton<RoomManager>.Instance.mLastShotInfo = null;
		    }

		    new UI_MyTurnStart();
		}
		else
		{
		    // The new player is looked up by unique id, and that player's LoginID becomes the
		    // active top player. The local-player branch uses m_strNick instead.
		    NetPlayerBase kewMemAsStart = Singleton<RoomManager>.Instance.GetPlayerByUniqueId(msg.uniqueId);
		    CPlayerManager.SetActiveTopPlayer(kewMemAsStart.LoginID);

		    // Shows the turn-change animation at the centre of the screen.
		    UIManager.Instance.CreateUIAni(GuiManager.Instance.Canvas, "TinyAni/change", AnchorPresets.MiddleCenter,
			new UnityEngine.Vector2(Screen.width / 2, Screen.height / 2));
		}
	    }
	    else
		(Singleton<CSceneMgr>.Instance.CurrentScene as SceneMainGame).GAME_NOT_GAME_NEXT_PLAYER(msg);

	    (Singleton<CSceneMgr>.Instance.CurrentScene as SceneMainGame).SetHoleStartTime(msg.uniqueId);
	}
	else if (Singleton<RoomManager>.Instance.IsGambleMatchMode())
	{
	    Singleton<PvpMatchMgr>.Instance.SetStartTime(msg.uniqueId, Singleton<TimeManager>.Instance.SetTime(msg.shotStartTime));

	    if (CPlayerManager.CurPlayerInstance().GetUniqueId() != msg.uniqueId)
	    {
		if (msg.uniqueId == Singleton<RoomManager>.Instance.MyPlayer.UniqueID)
		{
		    CPlayerManager.SetActiveTopPlayer(Singleton<RoomManager>.Instance.MyPlayer.m_strNick);

		    if (CPlayerManager.MyPlayerInstance() != null && CPlayerManager.MyPlayerInstance().IsAllowInput() == false)
		    {
			CPlayerManager.MyPlayerInstance().ReadyToLastShot();
		    }
		    if (Singleton<RoomManager>.Instance.mLastShotInfo != null)
		    {
			// As in the PvP branch, the saved shot is replayed only if MyPlayerInstance exists.
			if (CPlayerManager.MyPlayerInstance() != null)
			{
			    CPlayerManager.MyPlayerInstance().ShotInfoSetting(Singleton<RoomManager>.Instance.mLastShotInfo);
			    CPlayerManager.MyPlayerInstance().StartObserveShot(false);
			}
			Singleton<RoomManager>.Instance.mLastShotInfo = null;
		    }
		    new UI_MyTurnStart();
		}
		else
		{
		    NetPlayerBase kewMemAsStart = Singleton<RoomManager>.Instance.GetPlayerByUniqueId(msg.uniqueId);
		    CPlayerManager.SetActiveTopPlayer(kewMemAsStart.LoginID);

		    UIManager.Instance.CreateUIAni(GuiManager.Instance.Canvas, "TinyAni/change", AnchorPresets.MiddleCenter,
			new UnityEngine.Vector2(Screen.width / 2, Screen.height / 2));
		}
	    }
	    else
		(Singleton<CSceneMgr>.Instance.CurrentScene as SceneMainGame).GAME_NOT_GAME_NEXT_PLAYER(msg);

	    (Singleton<CSceneMgr>.Instance.CurrentScene as SceneMainGame).SetHoleStartTime(msg.uniqueId);
	}
	else
	{
	    (Singleton<CSceneMgr>.Instance.CurrentScene as SceneMainGame).GAME_NOT_GAME_NEXT_PLAYER(msg);
	}
    }

    /// <summary>
    /// 더블파 알림 NOT
    /// </summary>
    void OnGameNotGameDoublePar(object o, CPacketWrapper packet)
    {
	sGAME_NOT_GAME_DOUBLEPAR msg = new sGAME_NOT_GAME_DOUBLEPAR(OnError);
	msg.ParseByteStream(ref packet.data);

	Singleton<LogManager>.Instance.LogUnity("OnDoubleParNot");

	(Singleton<CSceneMgr>.Instance.CurrentScene as SceneMainGame).GAME_NOT_GAME_DOUBLEPAR(msg);
    }

    /// <summary>
    /// 도저히 경기를 진행할 수 없을때 강퇴하는 메시지
    /// int uniqueId 캐릭터 식별번호
    /// 이 패킷을 받은 클라는 게임을 강제 종료 함
    /// </summary>
    void OnGameNotGameUnplayable(object o, CPacketWrapper packet)
    {
	sGAME_NOT_GAME_UNPLAYABLE msg = new sGAME_NOT_GAME_UNPLAYABLE(OnError);
	msg.ParseByteStream(ref packet.data);

	Singleton<LogManager>.Instance.LogUnity("OnUnplayable");

	(Singleton<CSceneMgr>.Instance.CurrentScene as SceneMainGame).GAME_NOT_GAME_UNPLAYABLE(msg);
    }
    //</게임시작>

    //<전적>

    void OnGameNotUserBlockInfo(object o, CPacketWrapper packet)
    {
	sGAME_NOT_USER_BLOCK_INFO msg = new sGAME_NOT_USER_BLOCK_INFO(OnError);
	msg.ParseByteStream(ref packet.data);

	// Each block date is built as year.month.day text and parsed back into a DateTime. The
	// whole-day difference between them is the block length.
	string strStartday = msg.blockStartDate.year.ToString() + "." + msg.blockStartDate.month.ToString() + "." + msg.blockStartDate.day.ToString();
	string strEndday = msg.blockEndDate.year.ToString() + "." + msg.blockEndDate.month.ToString() + "." + msg.blockEndDate.day.ToString();

	DateTime dtStartDay = DateTime.Parse(strStartday);
	DateTime dtEndDay = DateTime.Parse(strEndday);
	TimeSpan dtSpanDay = dtEndDay - dtStartDay;
	int iBlockTime = (int)dtSpanDay.TotalDays;

	// A span over 50 days uses the fixed User_Block_Time_2 text. Otherwise the day count fills
	// User_Block_Time_1, so a seven-day block shows 7.
	string strBlockTime = (iBlockTime > 50) ? (Singleton<LocalizedMgr>.Instance.GetLocalText("User_Block_Time_2")) : (string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("User_Block_Time_1"), iBlockTime));

	// The remaining time to blockEndDate fills User_Block_Time_3 as days, hours and minutes.
	TimeSpan dtTimeEnd = Singleton<TimeManager>.Instance.GetRemainTime(msg.blockEndDate);
	string strEndRemainTime = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("User_Block_Time_3"),
											dtTimeEnd.Days.ToString(), dtTimeEnd.Hours.ToString(), dtTimeEnd.Minutes.ToString());

	// Builds the message from four parts joined by the same separator token: the title, a fixed
	// line, the reason text looked up as User_Block_Title_ plus blockReason with the length, and
	// the remaining time.
	string strMessage = "< " + Singleton<LocalizedMgr>.Instance.GetLocalText("User_Block_Title_15") + " >#$#$#$#$"
				+ Singleton<LocalizedMgr>.Instance.GetLocalText("User_Block_Title_16") + "#$#$#$#$"
				+ string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("User_Block_Title_17"), Singleton<LocalizedMgr>.Instance.GetLocalText("User_Block_Title_" + msg.blockReason.ToString())) + " (" + strBlockTime + ")"
				+ "#$#$#$#$" + string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("User_Block_Title_18"), strEndRemainTime);
	CUtil.Instance.CreateMessageBoxOkCloseEX(strMessage, Singleton<LocalizedMgr>.Instance.GetLocalText("User_Block_Title_20"), ConstEHeader.EHTYPE.MAINMENU_BACK, ConstEHeader.EHTYPE.USER_BLOCK);
    }
    //</전적>

    //<프로필 정보 수신>
    void OnGameNotFashionInfo(object o, CPacketWrapper packet)
    {
	// Fashion items are the only list here that is cleared before adding. Each packet therefore
	// replaces the whole fashion list.
	sGAME_NOT_FASHION_ITEM msg = new sGAME_NOT_FASHION_ITEM(OnError);
	msg.ParseByteStream(ref packet.data);

	// 신규 유저 튜토리얼 종료 & 패킷 아직 안들어왔으면~
	if (Singleton<IntroTutorialMgr>.Instance.mNewUserCheck)
	    return;

	// 패킷 갱신시 클리어 하고 다시 만든다.
	Singleton<InvenManager>.Instance.ClearFashion();

	// 아이템 정보
	for (int i = 0; i < msg.count; i++)
	{
	    int itemIndex = Singleton<InvenManager>.Instance.AddFashion(msg.fashionItem[i].itemId);

	}

	// The main menu or tutorial menu UI is rebuilt and the avatar and club are shown again. This
	// happens only once the character type is known and one of those two scenes is current.
	if (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.charType != GENDER_TYPE.UNKNOWN)
	{
	    if (Singleton<CSceneMgr>.Instance.CurrentScene.SceneResourceName.Equals("MainMenu"))
	    {
		GuiManager.Instance.Canvas.DestroyAll();
		new UI_MainMenu(GuiManager.Instance.Canvas);

		Singleton<OutGameEntityManager>.Instance.ShowAvatar();
		Singleton<OutGameEntityManager>.Instance.ShowClub();
	    }
	    else if (Singleton<CSceneMgr>.Instance.CurrentScene.SceneResourceName.Equals("TutorialMainMenu"))
	    {
		GuiManager.Instance.Canvas.DestroyAll();
		UIManager.Instance.Push<UI_TutorialMainMenu>("TutorialMainMenu/TutorialMainMenu", false);

		Singleton<OutGameEntityManager>.Instance.ShowAvatar();
		Singleton<OutGameEntityManager>.Instance.ShowClub();
	    }
	}
    }

    /// <summary>
    /// Each cover entry is added to the inventory. Any entry whose equipPos is not 0xFF releases
    /// the equipped cover and equips that entry by inventory index, so the last such entry in the
    /// list stays equipped.
    /// </summary>
    void OnGameNotCorverInfo(object o, CPacketWrapper packet)
    {
	sGAME_NOT_CORVER_ITEM msg = new sGAME_NOT_CORVER_ITEM(OnError);
	msg.ParseByteStream(ref packet.data);

	// 신규 유저 튜토리얼 종료 & 패킷 아직 안들어왔으면~
	if (Singleton<IntroTutorialMgr>.Instance.mNewUserCheck)
	    return;

	Singleton<LogManager>.Instance.LogUnity("msg.count:" + msg.count.ToString());

	// 아이템 정보
	for (int i = 0; i < msg.count; i++)
	{
	    Singleton<LogManager>.Instance.LogUnity("Cover info[" + i.ToString() + "]:" + msg.corverItem[i].itemId.ToString());
	    Singleton<InvenManager>.Instance.AddCover(msg.corverItem[i], false);
	    if (msg.corverItem[i].equipPos != 0xFF)
	    {
		Singleton<InvenManager>.Instance.ReleaseCover(true);
		Singleton<InvenManager>.Instance.EquipCover(msg.corverItem[i].inventoryIndex);
	    }
	}
    }

    /// <summary>
    /// Clubs follow the same add-then-equip rule as covers: any non-0xFF equipPos entry replaces
    /// the equipped club. The club is shown again only in the MainMenu scene and when the character
    /// type is known.
    /// </summary>
    void OnGameNotClubInfo(object o, CPacketWrapper packet)
    {
	sGAME_NOT_CLUB_ITEM msg = new sGAME_NOT_CLUB_ITEM(OnError);
	msg.ParseByteStream(ref packet.data);

	// 신규 유저 튜토리얼 종료 & 패킷 아직 안들어왔으면~
	if (Singleton<IntroTutorialMgr>.Instance.mNewUserCheck)
	    return;

	Singleton<LogManager>.Instance.LogWarning("Club info msg.count:" + msg.count.ToString());
	// 아이템 정보
	for (int i = 0; i < msg.count; i++)
	{
	    Singleton<LogManager>.Instance.LogWarning("Club info[" + "ID:" + msg.clubItem[i].itemId + 
		" INDEX:" + msg.clubItem[i].inventoryIndex + "]");
	    Singleton<InvenManager>.Instance.AddCub(msg.clubItem[i], false);
	    if (msg.clubItem[i].equipPos != 0xFF)
	    {
		Singleton<InvenManager>.Instance.ReleaseClub(true);
		Singleton<InvenManager>.Instance.EquipClub(msg.clubItem[i].inventoryIndex);
	    }
	}

	if (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.charType != GENDER_TYPE.UNKNOWN)
	{
	    if (Singleton<CSceneMgr>.Instance.CurrentScene.SceneResourceName == "MainMenu")
	    {
		Singleton<OutGameEntityManager>.Instance.ShowClub();
	    }
	}
    }

    /// <summary>
    /// Builds a one-line dump of the packet's use items for crash logs, skipping null entries and
    /// entries with itemId 0. Two valid entries give "PACKET\n" followed by two bracketed
    /// index/id/count groups.
    /// </summary>
    string UsePacketLog(sGAME_NOT_USE_ITEM msg)
    {
	string strResult = string.Empty;

	strResult  = "PACKET\n";
	for (int i = 0; i < msg.count; i++)
{
	    if (msg.useItem[i] == null)
		continue;
	    if (msg.useItem[i].itemId == 0)
		continue;

	    strResult += "[index:" + msg.useItem[i].inventoryIndex + " id:" + msg.useItem[i].itemId + " count:" + msg.useItem[i].itemCount + "]";
}

	return strResult;
}
    void OnGameNotUseInfo(object o, CPacketWrapper packet)
    {
	sGAME_NOT_USE_ITEM msg = new sGAME_NOT_USE_ITEM(OnError);
	msg.ParseByteStream(ref packet.data);

	// 신규 유저 튜토리얼 종료 & 패킷 아직 안들어왔으면~
	if (Singleton<IntroTutorialMgr>.Instance.mNewUserCheck)
	    return;

	// Limits the crash log to the first failed AddUse in this packet, even if later entries also
	// fail.
	bool logFlag = false;
	// 아이템 정보
	for (int i = 0; i < msg.count; i++)
	{
	    // Null entries and entries with itemId 0 are logged as errors and skipped, so they are
	    // neither added nor equipped.
	    if(msg.useItem[i] == null)
	{
			Singleton<LogManager>.Instance.LogError("OnGameNotUseInfo >> msg.useItem[" + i + "].itemId is null or empty(total count : " + msg.count + ") ");
		continue;
	}
	    if(msg.useItem[i].itemId == 0)
	{
		Singleton<LogManager>.Instance.LogError("OnGameNotUseInfo >> msg.useItem[" + i + "].itemId is null or empty(total count : " + msg.count + ") ");
		continue;
	}

		// When AddUse returns false, the inventory's own use log and this packet's dump are
		// written together as one crash entry.
		if (Singleton<InvenManager>.Instance.AddUse(msg.useItem[i], false) == false && logFlag == false)
		{
		logFlag = true;
		string useListLog = "";
		useListLog = Singleton<InvenManager>.Instance.UseLog();
		useListLog += UsePacketLog(msg);

		Singleton<LogManager>.Instance.LogCrash(useListLog);
		}

	// The entry's equipPos is cast to eUSEITEM_TYPE. Only types that ItemEffectManager treats as
	// equippable are equipped by inventory index.
	if (Singleton<ItemEffectManager>.Instance.IsEquipItem((eUSEITEM_TYPE)msg.useItem[i].equipPos) == true)
		{
		Singleton<InvenManager>.Instance.EquipUse(msg.useItem[i].inventoryIndex);
		}
	    }

	// The item buff UI is refreshed only if one is open.
	if (Singleton<ItemBuffActionMgr>.Instance.mItemBuffUI != null)
	{
	    Singleton<ItemBuffActionMgr>.Instance.mItemBuffUI.Refresh();
	}
    }

    void OnGameNotUseFunctionInfo(object o, CPacketWrapper packet)
    {
	sGAME_NOT_USE_FUNCTION_ITEM msg = new sGAME_NOT_USE_FUNCTION_ITEM(OnError);
	msg.ParseByteStream(ref packet.data);

	for (int i = 0; i < msg.count; i++)
	{
	    // Sets a use count for each shopId in the list. This handler does not check mNewUserCheck,
	    // unlike the other inventory lists.
	    Singleton<FunctionItemManager>.Instance.SetUseCount(msg.functionItem[i].shopId, msg.functionItem[i].count);
	}
    }

    void OnGameNotGolfBagInfo(object o, CPacketWrapper packet)
    {
	sGAME_NOT_GOLFBAG_ITEM msg = new sGAME_NOT_GOLFBAG_ITEM(OnError);
	msg.ParseByteStream(ref packet.data);

	// 신규 유저 튜토리얼 종료 & 패킷 아직 안들어왔으면~
	if (Singleton<IntroTutorialMgr>.Instance.mNewUserCheck)
	    return;

	for (int i = 0; i < msg.count; i++)
	{
	    Singleton<InvenManager>.Instance.AddGolfBag(msg.golfBagItem[i], false);
	    // Golf bags follow the same rule as covers and clubs: a non-0xFF equipPos releases the
	    // equipped bag and equips this one.
	    if (msg.golfBagItem[i].equipPos != 0xFF)
	    {
		Singleton<InvenManager>.Instance.ReleaseGolfBag();
		Singleton<InvenManager>.Instance.EquipGolfBag(msg.golfBagItem[i].inventoryIndex);
	    }
	}

	if (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.charType != GENDER_TYPE.UNKNOWN)
	{
	    if (Singleton<CSceneMgr>.Instance.CurrentScene.SceneResourceName == "MainMenu")
	    {
		Singleton<OutGameEntityManager>.Instance.ShowClub();
	    }
	}
    }

    void OnGameNotEtcInfo(object o, CPacketWrapper packet)
    {
	sGAME_NOT_ETC_ITEM msg = new sGAME_NOT_ETC_ITEM(OnError);
	msg.ParseByteStream(ref packet.data);

	// 신규 유저 튜토리얼 종료 & 패킷 아직 안들어왔으면~
	if (Singleton<IntroTutorialMgr>.Instance.mNewUserCheck)
	    return;

	Singleton<LogManager>.Instance.LogUnityWarning("### OnGameNotEtcInfo InvenManager.AddEtc  count:" + msg.count);
	// Beginner etc items are added before the packet's items. RefreshEtcItem runs after all are
	// added, and VIPManager.Init runs last, once the etc list is complete.
	Singleton<InvenManager>.Instance.AddBeginnerEtc();
	for (int i = 0; i < msg.count; i++)
	{
	    Singleton<LogManager>.Instance.Log("etc] OnGameNotEtcInfo - " + msg.etcItem[i].itemId);
	    Singleton<InvenManager>.Instance.AddEtc(msg.etcItem[i], false);
	}

	Singleton<InvenManager>.Instance.RefreshEtcItem(true);

	Singleton<VIPManager>.Instance.Init();
    }

    //어빌리티 변경 완료
    public bool GAME_REQ_SET_CHAR_ABILITY(short[] ability)
    {
	sGAME_REQ_SET_CHAR_ABILITY msg = new sGAME_REQ_SET_CHAR_ABILITY(OnError);
	// Copies msg.ability.Length values from the caller's array, and the log line reads indices 0
	// to 3. The caller's array must be at least that long or Array.Copy throws.
	System.Array.Copy(ability, msg.ability, msg.ability.Length);
	msg.MakeByteStream(m_CClient);

	Singleton<LogManager>.Instance.LogUnity("Send GAME_REQ_SET_CHAR_ABILITY : " + ability[0] + ", " + ability[1] + ", " + ability[2] + ", " + ability[3]);
	// Returns true once the request is written; the outcome arrives in OnGameAnsSetCharAbility.
	return true;
    }

    void OnGameAnsSetCharAbility(object o, CPacketWrapper packet)
    {
	sGAME_ANS_SET_CHAR_ABILITY msg = new sGAME_ANS_SET_CHAR_ABILITY(OnError);
	msg.ParseByteStream(ref packet.data);
	// error

	if (msg.err != (int)eNETWORK_ERROR_MSG.NONE)
	{
	    Singleton<LogManager>.Instance.LogUnity("ANS GAME_REQ_SET_CHAR_ABILITY ERROR : " + msg.err);
	    return;
	}

	// The point total and ability array from the server overwrite the local player's info before
	// the status panel reapplies them.
	Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.abtPoint = msg.point;
	System.Array.Copy(msg.ability, Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.ability, msg.ability.Length);
	Singleton<LogManager>.Instance.LogUnity("ANS GAME_REQ_SET_CHAR_ABILITY : " + msg.point);

	Singleton<MyInfoActionMgr>.Instance.StatusRightBoarder.ApplyAbility();
    }

    void OnGameAnsRoomStart(object o, CPacketWrapper packet)
    {
	// SetBlockReservation(false) runs before the answer is parsed, so it runs for both success and
	// error.
	SetBlockReservation(false);
	sGAME_ANS_ROOM_START msg = new sGAME_ANS_ROOM_START(OnError);
	msg.ParseByteStream(ref packet.data);
	// Only the error path is handled here. It shows the error, puts the team waiting room back
	// into waiting state and refreshes it, and re-enables the friendly-match start button so the
	// user can try again.
	if (msg.err != (int)eNETWORK_ERROR_MSG.NONE)
	{
	    CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(msg, msg.err));

	    UI_FriendMatch_WaitingRoom_Team _ui = UIManager.Instance.GetUIBase<UI_FriendMatch_WaitingRoom_Team>();
	    if (_ui != null)
	    {
		_ui.SetWaiting();
		_ui.OnReflesh();
	    }

	    if (UI_FriendlyMatchStartBtn.Instance != null)
		UI_FriendlyMatchStartBtn.Instance.Enable = true;

	    return;
	}
    }
}
