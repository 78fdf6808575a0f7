/*
 * Fills the top bar of the custom-match waiting room and handles its buttons. Init chooses one of
 * two fill paths by room state: SetRoomWaiting reads only the custom-competition room info, while
 * SetRoom reads the real room's info and the local player's join info. Both paths set the course
 * image, the game type and play type texts, a hole/tee line and the no-item/no-skill markers. Init
 * then sets the scale icon. Update hides or shows the navigation buttons every frame during team
 * play. The leave handlers raise a scene event unless matching is under way, then always reset the
 * room manager.
 */
using UnityEngine;
using UnityEngine.UI;
using NetMessage;
using DG.Tweening;

public class UI_CustomMatch_WaitingRoom_TopMenu : UIBase
{
	/// <summary>
	/// Update shows or hides these three buttons together with the gallery button as one group
	/// during team play.
	/// </summary>
	public GameObject m_objHomeBtn;
	public GameObject m_objGameModeBtn;
	public GameObject m_objBackBtn;
	/// <summary>
	/// SetRoom and SetRoomWaiting fill these texts and the course image in the same way, each from
	/// its own room source.
	/// </summary>
	public UIText m_txtPlayTypeInfo;
	public UIText m_txtHoleAndTeeInfo;
	public Image m_imgGameScale;
	public Image m_imgCourse;
	public UIText m_txtGameType;

	/// <summary>
	/// These markers are shown when the room turns item use or skill use off. They are hidden when
	/// the room allows it.
	/// </summary>
	public GameObject m_objNoItem;
	public GameObject m_objNoSkill;

	public GameObject m_objGallaryBtn;

	public void Init()
	{

		// Only the waiting state reads the custom-competition room info. Every other state,
		// matching included, reads from RealRoomManager.
		if (CustomConpetitionRoomManager.Instance.RoomState == gs.CUSTOMMATCH_ROOM_STATE.CUSTOMMATCH_ROOM_STATE_WAITING)
			SetRoomWaiting();
		else
			SetRoom();

		int nTid = CustomConpetitionRoomManager.Instance.RoomInfo.tournamentId;
		// A tournament id with system game type data gets one fixed grade icon. Any other id gets
		// the icon for the matchScale in CustomMatchInfo.
		if (CustomConpetitionMgr.Instance.GetSystemGameTypeData(nTid) != null)
			m_imgGameScale.sprite = UIManager.GetSprite("Custom_Match/ios_custom_grade_icon_04");
		else
			m_imgGameScale.sprite = UIManager.GetCustomMatchScale((gs.CUSTOMCONPETITION_SCALE)CustomConpetitionRoomManager.Instance.CustomMatchInfo.matchScale);

	}

	public void SetRoom()
	{
		// With no real room info yet, every widget keeps its previous content.
		if (RealRoomManager.Instance.RoomInfo == null)
			return;

		// The RANDOM_COURSE id shows the generic random image and skips the course table lookup.
		if (RealRoomManager.Instance.RoomInfo.courseId == CustomConpetitionMgr.Instance.RANDOM_COURSE)
			m_imgCourse.sprite = UIManager.GetSprite("Career/img_course_random");
		else
		{
			CCourseIndexEntity _course = CCourseData.Instance.GetCourseIndexData(RealRoomManager.Instance.RoomInfo.courseId);
			m_imgCourse.sprite = UIManager.GetSprite(string.Format("Career/{0}", _course.m_sCourseImage1));
		}

		// GameMode
		string strLangKey = "ios_btn_friend_wait_info_";
		// The stroke and match variants share the SOURCECODE_957 and SOURCECODE_958 game type
		// keys. The play type key depends on the family: Open07 for plain skins select, Open09 for
		// special skins and Open08 for special cup. Modes not listed here leave both texts
		// unchanged.
		switch ((eGAME_MODE_)RealRoomManager.Instance.RoomInfo.gameMode)
		{
		case eGAME_MODE_.GAME_MODE_SKINS_SELECT_STROKE:
			m_txtGameType.text = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_957");
			m_txtPlayTypeInfo.text = Singleton<LocalizedMgr>.Instance.GetLocalText("CustomMatch_Open07");
			strLangKey += "01";
			break;
		case eGAME_MODE_.GAME_MODE_SKINS_SELECT_MATCH:
			m_txtGameType.text = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_958");
			m_txtPlayTypeInfo.text = Singleton<LocalizedMgr>.Instance.GetLocalText("CustomMatch_Open07");
			strLangKey += "02";
			break;
		case eGAME_MODE_.GAME_MODE_SPECIAL_SKINS_SELECT_STROKE:
			m_txtGameType.text = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_957");
			m_txtPlayTypeInfo.text = Singleton<LocalizedMgr>.Instance.GetLocalText("CustomMatch_Open09");
			break;
		case eGAME_MODE_.GAME_MODE_SPECIAL_SKINS_SELECT_MATCH:
			m_txtGameType.text = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_958");
			m_txtPlayTypeInfo.text = Singleton<LocalizedMgr>.Instance.GetLocalText("CustomMatch_Open09");
			break;
		case eGAME_MODE_.GAME_MODE_SPECIALCUP_STOKE:
			m_txtGameType.text = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_957");
			m_txtPlayTypeInfo.text = Singleton<LocalizedMgr>.Instance.GetLocalText("CustomMatch_Open08");
			break;
		case eGAME_MODE_.GAME_MODE_SPECIALCUP_MATCH:
			m_txtGameType.text = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_958");
			m_txtPlayTypeInfo.text = Singleton<LocalizedMgr>.Instance.GetLocalText("CustomMatch_Open08");
			break;
		}

		string strTeeInfo = string.Empty;
		// The hole count is placed into the JoinInfo04 template. For example, holeCount 18 gives
		// that template with 18 filled in.
		string strHoleInfo = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("CustomMatch_JoinInfo04"), RealRoomManager.Instance.RoomInfo.holeCount);
		// When the local player has join info, their own teePos is used and the room's teeId is
		// ignored.
		if (RoomManager.Instance.MyPlayer.m_JoinInfo != null)
		{
			// Tee value 0 fills JoinInfo05 with the Open10 text. DISTANCE_TEE uses the Open11 text
			// on its own, with no template. Any other value, such as 3, is placed into JoinInfo05
			// as a number.
			if (RoomManager.Instance.MyPlayer.m_JoinInfo.teePos == 0)
				strTeeInfo = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("CustomMatch_JoinInfo05"), Singleton<LocalizedMgr>.Instance.GetLocalText("CustomMatch_Open10"));
			else if (RoomManager.Instance.MyPlayer.m_JoinInfo.teePos == CustomConpetitionMgr.Instance.DISTANCE_TEE)
				strTeeInfo = Singleton<LocalizedMgr>.Instance.GetLocalText("CustomMatch_Open11");
			else
				strTeeInfo = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("CustomMatch_JoinInfo05"), RoomManager.Instance.MyPlayer.m_JoinInfo.teePos);
		}
		else
		{
			if (RealRoomManager.Instance.RoomInfo.teeId == 0)
				strTeeInfo = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("CustomMatch_JoinInfo05"), Singleton<LocalizedMgr>.Instance.GetLocalText("CustomMatch_Open10"));
			else if (RealRoomManager.Instance.RoomInfo.teeId == CustomConpetitionMgr.Instance.DISTANCE_TEE)
				strTeeInfo = Singleton<LocalizedMgr>.Instance.GetLocalText("CustomMatch_Open11");
			else
				strTeeInfo = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("CustomMatch_JoinInfo05"), RealRoomManager.Instance.RoomInfo.teeId);
		}


		// Special game modes show only the hole part. Other modes join holes and tee with a slash,
		// as in "holes/tee".
		if(CustomConpetitionRoomManager.Instance.IsSpecialGameMode())
			m_txtHoleAndTeeInfo.text = strHoleInfo;
		else
			m_txtHoleAndTeeInfo.text = string.Format("{0}/{1}", strHoleInfo, strTeeInfo);




		// 아이템 미사용
		m_objNoItem.SetActive(!RealRoomManager.Instance.RoomInfo.itemUse);

		// 스킬 미사용
		m_objNoSkill.SetActive(!RealRoomManager.Instance.RoomInfo.skillUse);

	}

	/// <summary>
	/// This path mirrors SetRoom but differs in two ways. A random course comes from the
	/// blindCourse flag rather than the RANDOM_COURSE id. The tee always comes from the room's
	/// teeId, because no player join info is consulted here.
	/// </summary>
	public void SetRoomWaiting()
	{
		if (CustomConpetitionRoomManager.Instance.RoomInfo == null)
			return;

		if (CustomConpetitionRoomManager.Instance.RoomInfo.blindCourse)
			m_imgCourse.sprite = UIManager.GetSprite("Career/img_course_random");
		else
		{
			CCourseIndexEntity _course = CCourseData.Instance.GetCourseIndexData(CustomConpetitionRoomManager.Instance.RoomInfo.courseId);
			m_imgCourse.sprite = UIManager.GetSprite(string.Format("Career/{0}", _course.m_sCourseImage1));
		}

		// GameMode
		string strLangKey = "ios_btn_friend_wait_info_";
		switch ((eGAME_MODE_)CustomConpetitionRoomManager.Instance.RoomInfo.gameMode)
		{
		case eGAME_MODE_.GAME_MODE_SKINS_SELECT_STROKE:
			strLangKey += "01";
			m_txtGameType.text = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_957");
			m_txtPlayTypeInfo.text = Singleton<LocalizedMgr>.Instance.GetLocalText("CustomMatch_Open07");
			break;
		case eGAME_MODE_.GAME_MODE_SKINS_SELECT_MATCH:
			strLangKey += "02";
			m_txtGameType.text = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_958");
			m_txtPlayTypeInfo.text = Singleton<LocalizedMgr>.Instance.GetLocalText("CustomMatch_Open07");
			break;
		case eGAME_MODE_.GAME_MODE_SPECIAL_SKINS_SELECT_STROKE:
			m_txtGameType.text = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_957");
			m_txtPlayTypeInfo.text = Singleton<LocalizedMgr>.Instance.GetLocalText("CustomMatch_Open09");
			break;
		case eGAME_MODE_.GAME_MODE_SPECIAL_SKINS_SELECT_MATCH:
			m_txtGameType.text = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_958");
			m_txtPlayTypeInfo.text = Singleton<LocalizedMgr>.Instance.GetLocalText("CustomMatch_Open09");
			break;
		case eGAME_MODE_.GAME_MODE_SPECIALCUP_STOKE:
			m_txtGameType.text = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_957");
			m_txtPlayTypeInfo.text = Singleton<LocalizedMgr>.Instance.GetLocalText("CustomMatch_Open08");
			break;
		case eGAME_MODE_.GAME_MODE_SPECIALCUP_MATCH:
			m_txtGameType.text = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_958");
			m_txtPlayTypeInfo.text = Singleton<LocalizedMgr>.Instance.GetLocalText("CustomMatch_Open08");
			break;
		}

		string strTeeInfo = string.Empty;
		string strHoleInfo = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("CustomMatch_JoinInfo04"), CustomConpetitionRoomManager.Instance.RoomInfo.holeCount);

		// The tee cases follow the same mapping as SetRoom: 0 maps to Open10, DISTANCE_TEE to
		// Open11, and any other id to its number.
		if (CustomConpetitionRoomManager.Instance.RoomInfo.teeId == 0)
			strTeeInfo = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("CustomMatch_JoinInfo05"), Singleton<LocalizedMgr>.Instance.GetLocalText("CustomMatch_Open10"));
		else if (CustomConpetitionRoomManager.Instance.RoomInfo.teeId == CustomConpetitionMgr.Instance.DISTANCE_TEE)
			strTeeInfo = Singleton<LocalizedMgr>.Instance.GetLocalText("CustomMatch_Open11");
		else
			strTeeInfo = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("CustomMatch_JoinInfo05"), CustomConpetitionRoomManager.Instance.RoomInfo.teeId);

		if (CustomConpetitionRoomManager.Instance.IsSpecialGameMode())
			m_txtHoleAndTeeInfo.text = strHoleInfo;
		else
			m_txtHoleAndTeeInfo.text = string.Format("{0}/{1}", strHoleInfo, strTeeInfo);

		m_objNoItem.SetActive(!CustomConpetitionRoomManager.Instance.RoomInfo.itemUse);
		m_objNoSkill.SetActive(!CustomConpetitionRoomManager.Instance.RoomInfo.skillUse);
	}

	void Update()
	{
		// Runs every frame but acts only during team play. Outside team play the buttons keep
		// whatever state they last had.
		if (CustomConpetitionRoomManager.Instance.IsTeamPlaying())
		{
			// While the team lobby is locked, all four navigation buttons are hidden. When it
			// unlocks they reappear on the next frame.
			if (TeamMatchManager.Instance.m_bLobbyLock)
			{
				m_objHomeBtn.SetActive(false);
				m_objGameModeBtn.SetActive(false);
				m_objBackBtn.SetActive(false);
				m_objGallaryBtn.SetActive(false);
			}
			else if (!TeamMatchManager.Instance.m_bLobbyLock)
			{
				m_objHomeBtn.SetActive(true);
				m_objGameModeBtn.SetActive(true);
				m_objBackBtn.SetActive(true);
				m_objGallaryBtn.SetActive(true);
			}
		}
	}

	/// <summary>
	/// The team and single waiting room UIs are checked separately. Each one that is open raises
	/// the home event.
	/// </summary>
	public void OnHome()
	{
		UI_CustomMatch_WaitingRoom_Team _Team = UIManager.Instance.GetUIBase<UI_CustomMatch_WaitingRoom_Team>();
		if (_Team != null)
		{
			// While the room is matching, no scene event is sent, but the reset below still runs.
			if (CustomConpetitionRoomManager.Instance.RoomState != gs.CUSTOMMATCH_ROOM_STATE.CUSTOMMATCH_ROOM_STATE_MATCHING)
				CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.E_EVENT_GO_HOME, "aaavvv");
		}

		UI_CustomMatch_WaitingRoom_Single _Single = UIManager.Instance.GetUIBase<UI_CustomMatch_WaitingRoom_Single>();
		if (_Single != null)
		{
			if (CustomConpetitionRoomManager.Instance.RoomState != gs.CUSTOMMATCH_ROOM_STATE.CUSTOMMATCH_ROOM_STATE_MATCHING)
				CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.E_EVENT_GO_HOME, "aaavvv");
		}

		// The room manager is reset even when neither waiting room UI is open or the room is
		// matching.
		CustomConpetitionRoomManager.Instance.Reset(true);

	}

	/// <summary>
	/// Uses the same pattern as OnHome, but the event leads to the custom all-list screen.
	/// </summary>
	public void OnGameMode()
	{
		// 나가기
		UI_CustomMatch_WaitingRoom_Team _Team = UIManager.Instance.GetUIBase<UI_CustomMatch_WaitingRoom_Team>();
		if (_Team != null)
		{
			if (CustomConpetitionRoomManager.Instance.RoomState != gs.CUSTOMMATCH_ROOM_STATE.CUSTOMMATCH_ROOM_STATE_MATCHING)
				CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.E_EVENT_CUSTOM_ALL_LIST, "aaavvv");
		}

		UI_CustomMatch_WaitingRoom_Single _Single = UIManager.Instance.GetUIBase<UI_CustomMatch_WaitingRoom_Single>();
		if (_Single != null)
		{
			if (CustomConpetitionRoomManager.Instance.RoomState != gs.CUSTOMMATCH_ROOM_STATE.CUSTOMMATCH_ROOM_STATE_MATCHING)
				CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.E_EVENT_CUSTOM_ALL_LIST, "aaavvv");
		}

		CustomConpetitionRoomManager.Instance.Reset(true);
	}

	/// <summary>
	/// Uses the same pattern as OnHome, but raises the custom home-match event.
	/// </summary>
	public void OnCustomList()
	{
		// 나가기
		UI_CustomMatch_WaitingRoom_Team _Team = UIManager.Instance.GetUIBase<UI_CustomMatch_WaitingRoom_Team>();
		if (_Team != null)
		{
			if (CustomConpetitionRoomManager.Instance.RoomState != gs.CUSTOMMATCH_ROOM_STATE.CUSTOMMATCH_ROOM_STATE_MATCHING)
				CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.E_EVENT_CUSTOM_HOME_MATCH, "aaavvv");
		}

		UI_CustomMatch_WaitingRoom_Single _Single = UIManager.Instance.GetUIBase<UI_CustomMatch_WaitingRoom_Single>();
		if (_Single != null)
		{
			if (CustomConpetitionRoomManager.Instance.RoomState != gs.CUSTOMMATCH_ROOM_STATE.CUSTOMMATCH_ROOM_STATE_MATCHING)
				CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.E_EVENT_CUSTOM_HOME_MATCH, "aaavvv");
		}
		CustomConpetitionRoomManager.Instance.Reset(true);
	}

	public void OnAddGallary()
	{
		UI_FriendlyMatch_GallaryAdd_Popup _Popup = UIManager.Instance.GetUIBase<UI_FriendlyMatch_GallaryAdd_Popup>();

		// Returning here while the popup is already pushed keeps at most one instance open.
		if (_Popup != null)
			return;

		_Popup = UIManager.Instance.Push<UI_FriendlyMatch_GallaryAdd_Popup>(
										"Custom_Match/Friend_view_popup",
										false,
										false);
		// Init runs after Push so the popup fills itself once it exists.
		_Popup.Init();
	}


	public void OnRoomStart()
	{
		// Players who are not the room master return without sending the start request.
		if (!RoomManager.Instance.IsMaster(RoomManager.Instance.MyPlayer.UniqueID))
			return;

		CNetwork.Instance.SetBlockReservation(22034, true);  // the room start notice
		CNetwork.Instance.GAME_REQ_ROOM_START();
		// Clearing the lock after sending the request lets Update show the navigation buttons
		// again on the next frame during team play.
		TeamMatchManager.Instance.m_bLobbyLock = false;
	}

	public override bool OnBackButton()
	{
		// In the waiting state, the player leaves to the custom home match screen and the room is
		// reset before base handling.
		if (CustomConpetitionRoomManager.Instance.RoomState == gs.CUSTOMMATCH_ROOM_STATE.CUSTOMMATCH_ROOM_STATE_WAITING)
		{
			CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.E_EVENT_CUSTOM_HOME_MATCH, "aaavvv");
			CustomConpetitionRoomManager.Instance.Reset(true);
		}
		else if (CustomConpetitionRoomManager.Instance.RoomState == gs.CUSTOMMATCH_ROOM_STATE.CUSTOMMATCH_ROOM_STATE_MATCHING)
			return true;

		return base.OnBackButton();
	}
}
