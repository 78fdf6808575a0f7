/*
 * Full loading screen laid over the device safe area, showing a tip string, a loading label and
 * mode-dependent child panels. The constructor picks the children from RoomManager, PvpMatchMgr
 * and RealRoomManager state: a match leaderboard in PVP matches, the player list in other
 * non-gamble games, and a UI_FriendlyMatchLoadingTip for the relay game types. Draw renders either
 * the intro-tutorial course card or board, or the normal tip layout with an optional one-on-one
 * help image. The static Instance lets callers later add the player list or per-hole leaderboard
 * through CreateLoadingPlayerList and CreateLoadingLeaderBoardHole.
 */
using UnityEngine;
using gs;
using gs.Tournament;

public class UI_LoadingTip : GuiControl
{
	/// <summary>
	/// Set only when the constructor gets past the ranker-match branch. Nothing here resets it, so
	/// it keeps pointing at the last screen that did.
	/// </summary>
	public static UI_LoadingTip Instance = null;

	/// <summary>
	/// Tip text drawn below the tip image. The ranker-match message box callback can replace it
	/// after construction.
	/// </summary>
	private string _drawString;
	// 변경 UI
	private TexInfo		_texLoading;
	private TexInfo		_texTip;
	private TexInfo		_tex1on1;
	
	/// <summary>
	/// Loaded only in intro tutorial mode, and Draw reads them only under the same check.
	/// </summary>
	private TexInfo mBG1, mBG1_1, mBG1_2, mBG2, mLiveLogo, mCourseIcon, mTopBG2;

	/// <summary>
	/// Captured once at construction and used to size the control's rect.
	/// </summary>
	private Rect mSafeAreaRect;

	public UI_LoadingTip(GuiControl parent, string loadingtipstr, bool earlyloadingscreen, bool is1on1 = false)
	{
        mSafeAreaRect = CUtil.Instance.GetSafeAreaRect_UGUI ();
        OriginalInfo pAdjRect = TextureMgr.AdjRect(mSafeAreaRect);
        Init(parent, pAdjRect);
		
		
		_drawString = loadingtipstr;
		Singleton<LogManager>.Instance.LogUnity("UI_LoadingTip : " + _drawString);

		_texLoading 	= TaiManager.Instance.GetInfo("ios_img_loadingtip_loading");
		_texTip 		= TaiManager.Instance.GetInfo("ios_img_loadingtip_tips");

		// 튜토리얼모드 팁 추가
		if (Singleton<IntroTutorialMgr>.Instance.IsIntroMode () == true) {
			mBG1 = TaiManager.Instance.GetInfo ("ios_tuto_course_01");
			mBG1_1 = TaiManager.Instance.GetInfo ("ios_tuto_course_02");
			mBG1_2 = TaiManager.Instance.GetInfo ("ios_tuto_course_bg");
			mBG2 = TaiManager.Instance.GetInfo ("ios_tuto_board");
			mLiveLogo = TaiManager.Instance.GetInfo ("ios_img_ingame_view_logo_match");
			mCourseIcon = TaiManager.Instance.GetInfo ("ios_img_main_ranking_course_080");
			mTopBG2 = TaiManager.Instance.GetInfo ("ios_tuto_board_top");
		}

		if ( Singleton<RoomManager>.Instance.IsMultiGame () && Singleton<RoomManager>.Instance.IsPVP() ) {
			string vsMode = string.Empty;
			// Converts the current locale to its eLANGUAGE_CODE name without the LOCALE_ prefix.
			// If the locale has no name there, the ENG help image is used.
			if(XMLUtil.EnumToString<NetMessage.eLANGUAGE_CODE>((int)Singleton<OptionManager>.Instance.GetCurrentLocale(), ref vsMode, "LOCALE_") == false) {
				vsMode = "ENG";
			}
			
			// Set only for multi-game PVP. Draw shows it only while PvpMatchMgr reports no PVP
			// match.
			_tex1on1 = TaiManager.Instance.GetInfo("ios_img_vsmode_help_" + vsMode);

			// For these three ranker match types, a user-select box is shown instead of the usual
			// children.
			if ( Singleton<RoomManager>.Instance.CurGameType.m_eGameType == GAME_TYPE.ETERNAL_FOREST_RANKER_MATCH ||
				Singleton<RoomManager>.Instance.CurGameType.m_eGameType == GAME_TYPE.ETERNAL_FOREST_RANKER_MATCH_NUNDORI ||
				Singleton<RoomManager>.Instance.CurGameType.m_eGameType == GAME_TYPE.ETERNAL_FOREST_RANKER_MATCH_CUCUMBER ) {

				new UI_MessageBoxUserSelect(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1343"),
					Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1512"),
					Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1513"),
					ConstEHeader.EHTYPE.EH_NULL,
					ConstEHeader.EHTYPE.EH_NULL,
					false,
					eMsgBoxAlign.CENTER,
					(int eIndex ) => {
						// Choice index 1 shows the 1513 text as the tip. Any other index shows the
						// 1512 text.
						_drawString = eIndex == 1 ? Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1513") : Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1512");
					},
					ConstEHeader.EHTYPE.EH_NULL,
					ConstEHeader.EHTYPE.EH_NULL,
					10
					); 


					// Returning here leaves Instance unchanged and creates no leaderboard, player
					// list or friendly-match tip for this screen.
					return;
			}

		}

		Instance = this;

		Singleton<LogManager>.Instance.Log ("UI_LoadingTip Init : " + earlyloadingscreen + ", " + CEngine.Instance.m_nHoleNumber);


		// On a normal screen, a PVP match gets the match leaderboard, gamble mode gets nothing,
		// and every other game gets the player list. On an early screen, only a PVP match adds the
		// leaderboard.
		if(earlyloadingscreen == false) {
			if(Singleton<PvpMatchMgr>.Instance.IsPvpMatch() == true) {			
				new UI_MatchLeaderBoard(this,TextureMgr.AlignOPT.CENTER_TOP,0f,150f,false);
			} else if(Singleton<RoomManager>.Instance.IsGambleMatchMode() == true) {
			} 
			else {
				CreateLoadingPlayerList();
			}
		}
		else if(Singleton<PvpMatchMgr>.Instance.IsPvpMatch() == true) {
			new UI_MatchLeaderBoard(this,TextureMgr.AlignOPT.CENTER_TOP,0f,150f,false);
		}

		// 친보 과제
		if ( Singleton<RealRoomManager>.Instance.CurGameType != null ) {
			// Only the three relay game types add the friendly-match overlay, and only when
			// RealRoomManager has a current game type.
			if( Singleton<RealRoomManager>.Instance.CurGameType.m_eGameType == GAME_TYPE.RELAY_POKETONG_3 ||
				Singleton<RealRoomManager>.Instance.CurGameType.m_eGameType == GAME_TYPE.RELAY_POKETONG_18 ||
				Singleton<RealRoomManager>.Instance.CurGameType.m_eGameType == GAME_TYPE.RELAY_POKETONG_36 ){

				new UI_FriendlyMatchLoadingTip(this);
			}
		}
	}

	/// <summary>
	/// Adds the player list only in multi-game or GRAND_FINAL_MATCH_18. Otherwise it only logs.
	/// </summary>
	public void CreateLoadingPlayerList(){
		Singleton<LogManager>.Instance.Log ("UI_LoadingTip CreateLoadingPlayerList : " + CEngine.Instance.m_nHoleNumber);
		if (Singleton<RoomManager>.Instance.IsMultiGame() == true || Singleton<RoomManager>.Instance.IsGameType (GAME_TYPE.GRAND_FINAL_MATCH_18)) {
			Singleton<InGamePlayListMgr>.Instance.CreateLoadingPlayerList(this);
		}
	}
	public void CreateLoadingLeaderBoardHole(){
		Singleton<LogManager>.Instance.Log ("UI_LoadingTip CreateLoadingLeaderBoardHole : " + CEngine.Instance.m_nHoleNumber);
		// Looks up the result of the hole before the current hole number. The per-hole leaderboard
		// is added only in multi-game when that result exists.
		HoleResult pHR = Singleton<GameHistoryManager>.Instance.GetHoleResult (Singleton<GameHistoryManager>.Instance.GetPrevHole(CEngine.Instance.m_nHoleNumber));
		if(Singleton<RoomManager>.Instance.IsMultiGame() == true && pHR != null) {
			new UI_LeaderBoard_EachHole(this,TextureMgr.AlignOPT.CENTER_TOP,0f,150f);
		}
	}
	
	public override void Draw(UnityEngine.Material mat)
	{
		float fScale = TextureMgr.Instance.SCALE;
		float fOffsetMarginY = GuiManager.Instance.MarginY;
			
		// While the current or local player is training, nothing is drawn, not even the base
		// control or its children.
		if(CPlayerManager.CurPlayerInstance() != null) {
			if(CPlayerManager.CurPlayerInstance().GetState() == gs.PLAYERSTATE.PS_TRAINING || CPlayerManager.MyPlayerInstance().GetState() == gs.PLAYERSTATE.PS_TRAINING) {
				return;
			}
		}

		base.Draw(mat);

		if (Singleton<IntroTutorialMgr>.Instance.IsIntroMode () == true) {
			// Every tour except the last in mTourIDList shows the course card, and the last one
			// shows the board, so the list must not be empty here.
			if (Singleton<IntroTutorialMgr>.Instance.mCurTID != Singleton<IntroTutorialMgr>.Instance.mTourIDList [Singleton<IntroTutorialMgr>.Instance.mTourIDList.Count - 1]) {
				// Positions are base units multiplied by GuiControl.SCALE. At SCALE 1 the course
				// card is centred 328 pixels below the top of the rect.
				TextureMgr.Instance.DrawInfo (mBG1_1, mRect.center.x, mRect.y + 328*GuiControl.SCALE, TextureMgr.AlignOPT.CENTER_MID); 
				TextureMgr.Instance.DrawInfo (mBG1, mRect.xMax - 53*GuiControl.SCALE, mRect.y + 13 * GuiControl.SCALE, TextureMgr.AlignOPT.RIGHT_TOP);
				TextureMgr.Instance.DrawInfo(mCourseIcon, new Vector2(mRect.xMax - 299*GuiControl.SCALE, mRect.y + 70 * GuiControl.SCALE), new Vector2(1.3f, 1.3f), Color.white, TextureMgr.AlignOPT.CENTER_MID);

				TextureMgr.Instance.DrawFont ("font20", mRect.xMax - 230*GuiControl.SCALE, mRect.y + 31*GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText ("Intro_CourseData_1", true), Color.white, TextureMgr.AlignOPT.LEFT_MID, 0, 0.92f, true);
				TextureMgr.Instance.DrawFont ("font20", mRect.xMax - 201*GuiControl.SCALE, mRect.y + 60*GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText ("Intro_CourseData_2", true), new Color32 (248, 255, 173, 255), TextureMgr.AlignOPT.LEFT_MID, 0, 0.76f, true);
				TextureMgr.Instance.DrawFont ("font20", mRect.xMax - 201*GuiControl.SCALE, mRect.y + 86*GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText ("Intro_CourseData_3", true), new Color32 (248, 255, 173, 255), TextureMgr.AlignOPT.LEFT_MID, 0, 0.76f, true);
				TextureMgr.Instance.DrawFont ("font20", mRect.xMax - 201*GuiControl.SCALE, mRect.y + 110*GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText ("Intro_CourseData_4", true), new Color32 (248, 255, 173, 255), TextureMgr.AlignOPT.LEFT_MID, 0, 0.76f, true);

				TextureMgr.Instance.DrawFont ("font20", mRect.center.x - 273*GuiControl.SCALE, mRect.y + 381*GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText ("PLAYER_eve_KEY", true), Color.black, TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f, true);
				TextureMgr.Instance.DrawFont ("font20", mRect.center.x + 273*GuiControl.SCALE, mRect.y + 381*GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText ("PLAYER_david_KEY", true), Color.black, TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f, true);

				TextureMgr.Instance.DrawFont ("font20", mRect.center.x, mRect.y + 311*GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText ("Intro_Title_1", true), gs.gsColor.LightYellow, TextureMgr.AlignOPT.CENTER_MID, 0, 0.87f, true);
				TextureMgr.Instance.DrawFont ("font30", mRect.center.x, mRect.y + 331*GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText ("Intro_Title_2", true), gs.gsColor.Lemon, TextureMgr.AlignOPT.CENTER_MID, 0, 0.82f, true);
			} else {
				// The board layout puts hole, par and the two player labels in a column 275 units
				// left of centre.
				TextureMgr.Instance.DrawInfo (mBG2, mRect.center.x, mRect.center.y, TextureMgr.AlignOPT.CENTER_MID); 

				TextureMgr.Instance.DrawFont ("font20", mRect.center.x - 275*GuiControl.SCALE, mRect.center.y - 90*GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText ("strkey_Hole", true), Color.gray, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true);
				TextureMgr.Instance.DrawFont ("font20", mRect.center.x - 275*GuiControl.SCALE, mRect.center.y - 65*GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText ("strkey_Par", true), gs.gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true);
				TextureMgr.Instance.DrawFont ("font20", mRect.center.x - 275*GuiControl.SCALE, mRect.center.y - 5*GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText ("PLAYER_eve_KEY", true), Color.black, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true);
				TextureMgr.Instance.DrawFont ("font20", mRect.center.x - 275*GuiControl.SCALE, mRect.center.y + 70*GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText ("PLAYER_david_KEY", true), Color.black, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true);

				// 튜토리얼 모드는 상단에 TOP 배너 추가 
				TextureMgr.Instance.DrawInfo (mTopBG2, mRect.center.x, mRect.center.y-155*GuiControl.SCALE, TextureMgr.AlignOPT.CENTER_MID); 
				if (Singleton<IntroTutorialMgr>.Instance.IsIntroMode () == true) {
					TextureMgr.Instance.DrawFont ("font20", mRect.center.x - 83*GuiControl.SCALE, mRect.center.y - 170*GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText ("Intro_Title_1", true), gs.gsColor.LightYellow, TextureMgr.AlignOPT.LEFT_MID, 0, 0.87f, true);
					TextureMgr.Instance.DrawFont ("font30", mRect.center.x - 83*GuiControl.SCALE, mRect.center.y - 147*GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText ("Intro_Title_2", true), gs.gsColor.Lemon, TextureMgr.AlignOPT.LEFT_MID, 0, 0.82f, true);
				}

			}
			// The logo is drawn in both tutorial layouts.
			TextureMgr.Instance.DrawInfo (mLiveLogo, mRect.x + 25*GuiControl.SCALE, mRect.y + 25*GuiControl.SCALE, TextureMgr.AlignOPT.LEFT_TOP); 
		}
		else {
			// Normal layout: the loading label sits at the top-left, and the tip image and text
			// are measured up from the bottom edge.
			TextureMgr.Instance.DrawInfo(_texLoading, new Vector2(mRect.x + 25 * fScale, mRect.y + 13 * fScale), TextureMgr.AlignOPT.LEFT_TOP);
		
			// With a rect height of 720 at SCALE 1, the tip image top lands at y + 548 and the
			// text at y + 602.
			TextureMgr.Instance.DrawInfo(_texTip		, new Vector2(mRect.x + (mRect.width / 2), mRect.y + mRect.height - ( 172 * fScale ) ), TextureMgr.AlignOPT.CENTER_TOP);
			TextureMgr.Instance.DrawFont("font20"	, mRect.x + ( mRect.width / 2 ), mRect.y + mRect.height - ( 118 * fScale ), _drawString, Color.white, TextureMgr.AlignOPT.CENTER_TOP);
		
			// The one-on-one help image appears only if it was loaded in the constructor and
			// PvpMatchMgr reports no PVP match.
			if ( _tex1on1 != null && Singleton<PvpMatchMgr>.Instance.IsPvpMatch() == false) {
				TextureMgr.Instance.DrawInfo(_tex1on1, new Vector2(mRect.x, mRect.y + mRect.height / 2 - 80 * fScale), TextureMgr.AlignOPT.LEFT_MID);
			}
		}
	}
}
