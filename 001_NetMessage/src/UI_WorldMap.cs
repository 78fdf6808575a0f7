/*
 * Shows a world map overlay for the world career mode, plus a lobby button that opens it and
 * counts down the career's remaining time. UI_WorldMapBG dims the screen, builds one UI_WorldMap
 * and keeps itself in a static instance until a touch or the back key closes it. UI_WorldMap turns
 * unscaled map coordinates into screen points as m_BasicPoint plus position times TextureMgr
 * SCALE. It draws course markers, home or country flags and a plane sprite, and each Update moves
 * the plane toward the current stage's point. Once the plane has arrived and the popup is not
 * hidden, it draws a course popup for the current stage's tournament.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_WorldMapBG : GuiControl
{
	/// <summary>
	/// IsHidePopup goes to Justmap, so the default true skips both the flight animation and the
	/// course popup. pIsAllCourse makes the map mark every known course. pMycountry turns on the
	/// country flag, whose image and position come only from SetMycountry.
	/// </summary>
	public UI_WorldMapBG(bool IsHidePopup = true, bool pIsAllCourse = false, bool pMycountry = false)
	{
		OriginalInfo pOrgInfo = null;

		pOrgInfo = TextureMgr.AdjRect (new Rect(0.0f, 0.0f, Screen.width, Screen.height));

		Init (GuiManager.Instance.Canvas, pOrgInfo);

		m_map = new UI_WorldMap (this, 0, 0, pIsAllCourse, pMycountry);
		m_map.Justmap (IsHidePopup);

		// The static instance is set only after the map exists, and both close paths clear it
		// again.
		s_Instance = this;
	}

	public static UI_WorldMapBG Instance
	{
		get{ return s_Instance; }
	}

	public UI_WorldMap Map
	{
		get{ return m_map; }
	}

	public override void Draw(Material mat)
	{
		TextureMgr.Instance.DrawSolidRect(0, 0, Screen.width, Screen.height, new Color( 0.0f, 0.0f, 0.0f, 0.7f));

		base.Draw (mat);
	}

	/// <summary>
	/// A touch while the plane is still flying only finishes the flight. A touch after arrival
	/// closes the overlay; when the current stage has a tournament, it also becomes the lobby's
	/// selected tournament and game index, and any open game board is refreshed.
	/// </summary>
	public override bool onTouchUp_1 (Vector2 position)
	{
		if (m_map.IsAni) 
		{
			m_map.Teleport ();
			return base.onTouchUp_1 (position);
		}
		Destroy();
		
		if( Singleton<WorldCareerManager>.Instance.GetCurrentStage() != null && Singleton<WorldCareerManager>.Instance.GetCurrentStage().GetTournament() != null )
		{
			LobbyActionMgr.Instance.SelectTournament = Singleton<WorldCareerManager>.Instance.GetCurrentStage().GetTournament();
			LobbyActionMgr.Instance.SelectGameIndex = LobbyActionMgr.Instance.SelectTournament.ID;

			if( LobbyActionMgr.Instance.mSeletGameBoard != null )
			{
				LobbyActionMgr.Instance.mSeletGameBoard.Refresh();
			}
		}

		s_Instance = null;
		return base.onTouchUp_1 (position);
	}

	public override bool OnKeyEvent(KeyEvent e)
	{
		// Back or gamepad button 0 follows the same rule as a touch: the first press finishes the
		// flight and the next one closes. Closing here leaves the lobby selection unchanged, and
		// both cases consume the key.
		if (e.keyType == KeyEventType.BackKey_Up || e.keyType == KeyEventType.GamepadButton0_Up)
		{
			if (m_map.IsAni) {
				m_map.Teleport ();
				return true;
			}
			Destroy();
			s_Instance = null;
			return true;
		}

		return false;
	}
		
	private UI_WorldMap m_map;

	private static UI_WorldMapBG s_Instance = null;
}

public class UI_WorldMap : GuiControl
{
	/// <summary>
	/// The control is sized to the world map image and centred in the parent. Its top-left corner
	/// becomes m_BasicPoint, the origin for every map coordinate drawn later.
	/// </summary>
	public UI_WorldMap(GuiControl parent, float marginx, float marginy, bool pIsAllCourse = false, bool pMycountry = false)

	{
		OriginalInfo pOrgInfo = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.CENTER_MID, marginx, marginy, m_imgMap.Width, m_imgMap.Height);

		Init(parent, pOrgInfo);


		m_BasicPoint = new Vector2 (mRect.xMin, mRect.yMin);

		if ((m_stage = Singleton<WorldCareerManager>.Instance.GetCurrentStage ()) != null)
		{
			m_posDept = m_stage.m_vecWorldPosition;
		}
		// The plane starts at the previous stage's point. On the stage with IndexID 1, or when
		// there is no previous stage, it starts at the player's home country, and that country's
		// flag is then drawn.
		if (Singleton<WorldCareerManager>.Instance.GetPreStage () != null && Singleton<WorldCareerManager>.Instance.GetCurrentStage().IndexID != 1) 
		{
			m_posPlane = Singleton<WorldCareerManager>.Instance.GetPreStage ().m_vecWorldPosition;
		} 
		else 
		{
			IsHome = true; 
			m_imgHomeFlag = TaiManager.Instance.GetCountryFlag (Singleton<RoomManager>.Instance.MyPlayer.m_strNatinalCode);
			m_posHome=	Singleton<LocalizedMgr>.Instance.GetCountryLocation (Singleton<RoomManager>.Instance.MyPlayer.m_strNatinalCode);
			m_posPlane = m_posHome;

		}

		IsMycountry = pMycountry;

		// 장소 그림 
		if (m_stage == null)
			return;

		// Reaching here means a current stage exists. Its tournament's course preset leads to the
		// course index whose map image the arrival popup shows.
		Tournament		tour = m_stage.GetTournament();
		if( null != tour )
		{
			CCourseDataEntity courseData = CCourseData.Instance.GetCourseData( tour.m_CoursePreset );
			if(null != courseData)
			{
				CCourseIndexEntity courseIndex = CCourseData.Instance.GetCourseIndexData( courseData.m_nCourseIndex );
				m_imgCoursemap = TaiManager.Instance.GetTexInfo( courseIndex.m_sCourseMapImage );
			}
		}

		// This runs only when a current stage exists, so without one the course lists stay empty
		// and no destination animation is created.
		SetPosTest (m_posPlane, m_posDept, pIsAllCourse);




	}

	public bool IsAni
	{
		get{ return m_IsAni;}
	}

	UnityEngine.Vector2 m_posPlane = Vector2.one;
	UnityEngine.Vector2 m_posDept = Vector2.one;

	UnityEngine.Vector2 m_posHome = Vector2.one;
	UnityEngine.Vector2 m_posCountry = Vector2.one;
	public string m_strMycountry = "A1";

	/// <summary>
	/// Vector2.one serves as the "no location" value: any other newloc is used as given, otherwise
	/// the location is looked up from the country code.
	/// </summary>
	public void SetMycountry(string strCountryCode , Vector2 newloc)
	{
		if (string.IsNullOrEmpty (strCountryCode))
			strCountryCode = "A1";
		
		m_imgCountryFlag = TaiManager.Instance.GetCountryFlag (strCountryCode);
		if( newloc != Vector2.one )
			m_posCountry = newloc; 
		else
			m_posCountry=	Singleton<LocalizedMgr>.Instance.GetCountryLocation (strCountryCode);

	}

	public void Justmap(bool blnHidePopup)
	{
		IsHidePopup = blnHidePopup;
	}
	/// <summary>
	/// Putting the plane on the destination makes the distance zero, so the next Update clears
	/// IsAni and the popup can appear.
	/// </summary>
	public void Teleport()
	{
		m_posPlane = m_posDept;
	}
	/// <summary>
	/// m_lstCourse and m_lstCourseImg are parallel lists that Draw reads by the same index, so each
	/// Add to one is paired with an Add to the other. The all-course branch walks the course index
	/// table. The other branch walks the current career's stages in order and skips any stage
	/// without a tournament or without course data.
	/// </summary>
	public void SetPosTest(UnityEngine.Vector2 plane, UnityEngine.Vector2 dept, bool IsAllCourse = false)
	{
		if (IsAllCourse) {
			for (CCourseIndexEntity data = CCourseData.Instance.GetFirstCourseIndexData (); data != null; data = CCourseData.Instance.GetNextCourseIndexData ()) {
				m_lstCourse.Add (data);
				TexInfo crs_info = TaiManager.Instance.GetTexInfo (data.m_sCourseImage1);
				m_lstCourseImg.Add (crs_info);
			}
		} else {
			// 월드컴피티션 모드 일때 
			WorldCareerData		wcData = Singleton<WorldCareerManager>.Instance.GetCurrentWorldCareer();
			if( wcData != null )
			{
				m_lstCourse.Clear();
				WorldCareerStage		stage	= wcData.GetFirstStage();

				while( stage != null )
				{
					if( stage.GetTournament() == null )
					{
						stage = wcData.GetNextStage();
						continue;
					}

					CCourseDataEntity		coursedata = CCourseData.Instance.GetCourseData( stage.GetTournament().m_CoursePreset );
					if( coursedata == null )
					{
						stage = wcData.GetNextStage();
						continue;
					}

					CCourseIndexEntity		courseIndex = CCourseData.Instance.GetCourseIndexData(coursedata.m_nCourseIndex);
					m_lstCourse.Add( courseIndex );

					TexInfo		courseimg = TaiManager.Instance.GetTexInfo( courseIndex.m_sCourseImage1 );
					m_lstCourseImg.Add( courseimg );


					stage = wcData.GetNextStage();
				}

			}
		}

		// Only one destination animation exists at a time. The previous one is destroyed, then a
		// new one is placed at the departure point using the same origin-plus-scale rule as Draw.
		if (destAni != null) {
			destAni.Destroy ();
		}

		m_posDept = dept;
		m_posPlane = plane;
		destAni = new GuiOneShotAni (this, "TinyAni/course_position", new Vector2 (m_BasicPoint.x + m_posDept.x * TextureMgr.Instance.SCALE, m_BasicPoint.y + m_posDept.y * TextureMgr.Instance.SCALE), null);
	}

	public override void Update (int timeElapsed)
	{
		// With the popup hidden, the plane is held on the destination every frame, so the map
		// stays still and IsAni stays false.
		if( IsHidePopup )
		{
			Teleport (); // 바로 정지로. 
		}

		if (UnityEngine.Vector2.Distance (m_posPlane, m_posDept) > 0.0f) {
			m_IsAni = true;

			// The plane moves one map unit per Update call, whatever timeElapsed is. From (100,50)
			// to (103,54) the distance is 5, so it arrives after five updates.
			m_posPlane = UnityEngine.Vector2.MoveTowards (m_posPlane, m_posDept, 1.0f);

		} else {
			m_IsAni = false;
		}


		base.Update (timeElapsed);
	}

	public override void Draw(Material mat)
	{
		float fRatio = TextureMgr.Instance.SCALE;

		TextureMgr.Instance.DrawInfo (m_imgMap, mRect.center, TextureMgr.AlignOPT.CENTER_MID);

		// Each course draws its image at 0.6 scale, shifted by tuning values 23 and 24, and a
		// place marker on the exact point.
		for (int j = 0; j < m_lstCourse.Count; j++)
		{
			if( m_lstCourse[j] == null )
			{
				continue;
			}
			TexInfo img = m_lstCourseImg [j];
			TextureMgr.Instance.DrawInfo (img, m_BasicPoint + (m_lstCourse [j].m_nWorldPoint + new UnityEngine.Vector2 ( ValueTester.GetValue( 23 ), ValueTester.GetValue( 24 ))) * fRatio, UnityEngine.Vector2.one * 0.6f,UnityEngine.Color.white,m_lstCourse[j].m_WorldAlign);

			TextureMgr.Instance.DrawInfo (m_imgPlace, m_BasicPoint + m_lstCourse [j].m_nWorldPoint * fRatio, TextureMgr.AlignOPT.CENTER_MID);
		}


		if (IsHome) {
			TextureMgr.Instance.DrawInfo (m_imgHomeFlag, m_BasicPoint + (m_posHome + new UnityEngine.Vector2 (ValueTester.GetValue( 23 ), ValueTester.GetValue( 24, -21 ))) * fRatio, UnityEngine.Vector2.one * 0.5f, UnityEngine.Color.white, TextureMgr.AlignOPT.CENTER_BOT);
			TextureMgr.Instance.DrawInfo (m_imgPlace, m_BasicPoint + m_posHome * fRatio, TextureMgr.AlignOPT.CENTER_MID);
		}

		// Children, including the destination animation, are drawn over the courses and home flag
		// but under the plane, the country flag and the popup.
		base.Draw (mat);

		if (!IsHidePopup) {
			// The sprite is chosen by which side of the destination the plane is on.
			if (m_posPlane.x > m_posDept.x) {
				TextureMgr.Instance.DrawInfo (m_imgPlaneR, m_BasicPoint + m_posPlane * fRatio, TextureMgr.AlignOPT.CENTER_MID);
			} else {
				TextureMgr.Instance.DrawInfo (m_imgPlaneL, m_BasicPoint + m_posPlane * fRatio, TextureMgr.AlignOPT.CENTER_MID);
			}
		}

		if (IsMycountry) {
			TextureMgr.Instance.DrawInfo (m_imgCountryFlag, m_BasicPoint + (m_posCountry + new UnityEngine.Vector2 (ValueTester.GetValue( 23 ), ValueTester.GetValue( 24, -21 ))) * fRatio, UnityEngine.Vector2.one * 0.5f, UnityEngine.Color.white, TextureMgr.AlignOPT.CENTER_BOT);
			TextureMgr.Instance.DrawInfo (m_imgPlace, m_BasicPoint + m_posCountry * fRatio, TextureMgr.AlignOPT.CENTER_MID);
		}



		// The course popup appears only after the plane has arrived, when a current stage exists
		// and the popup is not hidden. The early returns skip nothing else, since this is the end
		// of Draw.
		if (!m_IsAni) 
		{
			{
				// 코스 팝업
				if (m_stage == null)
					return;

				if( IsHidePopup )
					return;

				Tournament		tour = m_stage.GetTournament();
				if( null != tour  )
				{
					TextureMgr.Instance.DrawInfo( m_imgStageTitle, mRect.center, TextureMgr.AlignOPT.CENTER_MID );
					TextureMgr.Instance.DrawInfo( m_imgCoursemap, new Vector2( mRect.center.x, mRect.center.y + ValueTester.GetValue( 20, -43)* fRatio), TextureMgr.AlignOPT.CENTER_MID);

					// The text key is built from the tournament's stage number, so stage 2 gives
					// SOURCECODE_1857.
					string		CourseIdxText =	string.Format("SOURCECODE_{0}",1855+tour.m_iStageforWC);

					TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y + ValueTester.GetValue( 22, 57)* fRatio, Singleton<LocalizedMgr>.Instance.GetLocalText( CourseIdxText, true), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.enum_LANGUAGE_SMPLIEFIED_CHINESE);
					TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y + ValueTester.GetValue( 21, 89)* fRatio, Singleton<LocalizedMgr>.Instance.GetLocalText(tour.m_strName, true),new Color32(0, 56, 99, 255), TextureMgr.AlignOPT.CENTER_MID, 0, 1.1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.enum_LANGUAGE_SMPLIEFIED_CHINESE);
				}
			}




		}

	}

	UnityEngine.Vector2	m_BasicPoint = Vector2.one;
	private WorldCareerStage m_stage;
	List<TexInfo> m_lstCourseImg = new List<TexInfo> ();
	private TexInfo m_imgMap = TaiManager.Instance.GetTexInfo ("img_worldcareer_worldmap");
	private TexInfo m_imgCoursemap;
	private TexInfo	m_imgHomeFlag;
	private TexInfo m_imgCountryFlag;
	private TexInfo m_imgPlaneL = TaiManager.Instance.GetTexInfo ("img_worldcareer_worldmap_move");
	private TexInfo m_imgPlaneR = TaiManager.Instance.GetTexInfo ("img_master_stage_move_1");

	private TexInfo m_imgPlace = TaiManager.Instance.GetTexInfo ("img_worldcareer_stage_point");
	private TexInfo m_imgStageTitle = TaiManager.Instance.GetTexInfo( "img_worldcareer_stage_open_popup");
	GuiOneShotAni destAni;


	List<CCourseIndexEntity> m_lstCourse = new List<CCourseIndexEntity> ();


	bool m_IsAni;
	bool IsHidePopup = false;
	bool IsHome = false;
	bool IsMycountry = false;

}

public class UI_WorldMapBtn : Gui2ImgBtn
{
	public UI_WorldMapBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
		: base(parent, "img_worldcareer_map_icon_off", "img_worldcareer_map_icon_on", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.EH_CLICK_WORLDMAP_OPEN) 
	{


	}

	public override void ClickAction()
	{
		// The overlay attaches itself to the canvas through Init in its constructor, so no
		// reference is kept here. The default arguments hide the flight and the popup.
		new UI_WorldMapBG ();
		base.ClickAction ();

	}

	public override void Refresh()
	{
		base.Refresh ();
	}

	public override void Update(int timeElapsed)
	{
		// Remaining time is recomputed each frame from the career end time and the TimeManager
		// clock, and Draw shows this value.
		mLeftTime = Singleton<WorldCareerManager>.Instance.m_EndTime - Singleton<TimeManager>.Instance.GetCurrentTime();
		
		// Once time runs out, the button destroys itself. If a game board is open, the room is
		// reset and a time-over message box is shown first.
		if( mLeftTime.TotalMilliseconds < 0 )
		{
			if( LobbyActionMgr.Instance.mSeletGameBoard != null )
			{
				Singleton<RoomManager>.Instance.Reset();
				new UI_MessageBoxOK( Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1909", true), ConstEHeader.EHTYPE.EH_CLICK_WORLDCAREER_TIMEOVER, false, false, 100 );
			}
			Destroy();
		}

		base.Update(timeElapsed);
	}

	public override void Draw(Material mat)
	{
		base.Draw(mat);

		float fRatio = TextureMgr.Instance.SCALE;

		string		strTime;
		// Up to 24 hours, the text shows whole TotalHours with minutes and seconds. Past 24 hours
		// it switches to days, hours and minutes, so 30 h 15 m shows as 1 day, 6 hours, 15
		// minutes.
		strTime = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1668", true), (int)mLeftTime.TotalHours, (int)mLeftTime.Minutes, (int)mLeftTime.Seconds);
		if( mLeftTime.TotalHours > 24 )
		{
			strTime = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1887", false), (int)mLeftTime.TotalDays, mLeftTime.Hours, mLeftTime.Minutes);
		}

		TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y + 30 * fRatio, strTime, gs.gsColor.Orange , TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.enum_LANGUAGE_SMPLIEFIED_CHINESE);
	}
	/// <summary>
	/// This is zero until the first Update, so a Draw before then shows no time left.
	/// </summary>
	System.TimeSpan mLeftTime= new System.TimeSpan();
}
