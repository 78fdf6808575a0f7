/*
 * Shows a modal popup for choosing a world career difficulty. UI_WorldCareerSelectPopup dims the
 * screen and adds a background panel and a close button. The panel asks WorldCareerManager for the
 * WorldCareerData entries sharing the current career ID and lays out one card per entry. Each card
 * shows the difficulty's name and stars, course icons built from its stages' tournaments, and a
 * select button whose IsVaildMatch decides whether the card is drawn locked. Picking an unlocked
 * card stores its level as the manager's DifficultLevel and opens a confirmation box that raises
 * the SELECT_OK or SELECT_CANCEL event.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_WorldCareerSelectPopup : GuiControl
{
	public UI_WorldCareerSelectPopup()
	{
		if (Instance != null) {
			Refresh ();
		}

		OriginalInfo pOrgInfo = null;

		pOrgInfo = TextureMgr.AdjRect (new Rect(0.0f, 0.0f, Screen.width, Screen.height));

		Init (GuiManager.Instance.Canvas, pOrgInfo);
		new UI_WorldCareerSelectPopupBg(this, TextureMgr.AlignOPT.CENTER_MID, 0.0f, 30.0f);
		new UI_WorldCareerSelectPopupClose(this, TextureMgr.AlignOPT.CENTER_MID, 425.0f, -215.0f);


		// Instance is cleared in onDestroy, so it refers to the popup only while it is alive,
		// whether the back key, gamepad button or close button ends it.
		Instance = this;
	}

	public override void Draw(Material mat)
	{
		// A lighter 0.3 black dims the screen behind the panel.
		TextureMgr.Instance.DrawSolidRect(0, 0, Screen.width, Screen.height, new Color(0.0f, 0.0f, 0.0f, 0.3f));

		base.Draw (mat);

	
	}

	public override void onDestroy()
	{
		Instance = null;

		base.onDestroy ();
	}

	/// <summary>
	/// Back or gamepad button 0 closes the popup and consumes the key, and onDestroy then clears
	/// Instance.
	/// </summary>
	public override bool OnKeyEvent(KeyEvent e)
	{
		if (e.keyType == KeyEventType.BackKey_Up || e.keyType == KeyEventType.GamepadButton0_Up)
		{
			Destroy();
			return true;
		}

		return false;
	}

	public static UI_WorldCareerSelectPopup Instance;
}


public class UI_WorldCareerSelectPopupClose : Gui2ImgBtn
{
	public UI_WorldCareerSelectPopupClose (GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy) 
		: base (parent, "ios_btn_popup_close_normal", "ios_btn_popup_close_click", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.EH_CLICK_POPUP_CLOSE, 1.0f)
	{
	}

	public override void ClickAction ()
	{
		base.ClickAction ();

		// mParentControl is the popup root passed to the constructor, so this closes the whole
		// popup and clears Instance through onDestroy.
		mParentControl.Destroy ();
	}

}

public class UI_WorldCareerSelectPopupBg : GuiControl
{
	public UI_WorldCareerSelectPopupBg (GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
	{
		// The panel's size comes from its background texture, so the texture is fetched before
		// AdjRect.
		_texBg = TaiManager.Instance.GetInfo ("ios_img_popup_cashshop_bg");
		float fRatio = TextureMgr.Instance.SCALE;


		OriginalInfo pOrgInfo = TextureMgr.AdjRect (parent, alignOpt, marginx, marginy, _texBg.Width, _texBg.Height);
		Init( parent, pOrgInfo);

		List<WorldCareerData>	lst = Singleton<WorldCareerManager>.Instance.GetWorldCarDataswithID( Singleton<WorldCareerManager>.Instance.CurrentWorldCareerID );

		// Cards are spaced 266 units apart starting at -266, so three entries land at -266, 0 and
		// 266 around the centre, and a fourth would go to 532.
		float gap_width = 266.0f;
		float height = -20.0f;
		int i = 0;

		foreach( WorldCareerData data in lst )
		{
			new UI_WorldCareerSelectSelect( this, data, alignOpt, -1.0f*gap_width + gap_width*i, height );
			i++;
		}

	}

	public override void Draw(Material mat)
	{
		float fRatio = TextureMgr.Instance.SCALE;

		// 이미지 배경 
		TextureMgr.Instance.DrawInfo( _texBg, new Vector2(mRect.x,mRect.y), new Vector2(1.0f, 1.0f), Color.white, TextureMgr.AlignOPT.LEFT_TOP );



		base.Draw (mat);
	}

	TexInfo			_texBg;
}

public class UI_WorldCareerSelectSelect : GuiControl
{

	/// <summary>
	/// Wraps one card in a control sized to the card background and places the card at its origin.
	/// </summary>
	public UI_WorldCareerSelectSelect (GuiControl parent, WorldCareerData WCData, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
	{
		float fRatio = TextureMgr.Instance.SCALE;
		TexInfo obj = TaiManager.Instance.GetInfo ("worldcareer_mode_level_back");
		OriginalInfo pOrgInfo = TextureMgr.AdjRect (parent, alignOpt, marginx, marginy, obj.Width, obj.Height);
		Init (parent, pOrgInfo);


		new UI_WorldCareerSelectBg(this, WCData, alignOpt, 0.0f, 0.0f);



	}

}




public class UI_WorldCareerSelectBg : GuiControl
{
	public UI_WorldCareerSelectBg (GuiControl parent, WorldCareerData WCdata, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
	{
		float fRatio = TextureMgr.Instance.SCALE;

		// _texBg is set by a field initializer, which runs before this constructor body, so its
		// size is ready for AdjRect.
		OriginalInfo pOrgInfo = TextureMgr.AdjRect (parent, alignOpt, marginx, marginy, _texBg.Width, _texBg.Height);
		Init (parent, pOrgInfo);

		mWorldCareerData = WCdata;

		// The difficulty set for the career's sorted level supplies the name and star count that
		// Draw shows.
		mWorldCareerDiffData = Singleton<WorldCareerManager>.Instance.GetWCDiff( mWorldCareerData.m_SortedLv );
		mSelectBtn = new UI_WorldCareerSelectBtn( this, WCdata, alignOpt, 0, 155.0f );


		MakeCourse(ValueTester.GetValue(15), ValueTester.GetValue(16, 25));
	}

	/// <summary>
	/// Courses go in rows of three. The first three sit at height_s; later ones sit at height_l in
	/// column i%3, with columns gap units apart. The fifth course (i = 4) lands at marginx +
	/// width_l + gap on the lower row.
	/// </summary>
	public void MakeCourse(float marginx, float marginy)
	{
		float	width_s	= ValueTester.GetValue( 10, -72 );
		float	height_s	= ValueTester.GetValue( 11, -43 );
		float	width_l = ValueTester.GetValue( 10, -72 );
		float	height_l	= ValueTester.GetValue( 13, 43 );
		float	gap	= ValueTester.GetValue( 14, 70 );

		List<int>	lstIdx	= SetCourseLst( mWorldCareerData );

		int i = 0;
		foreach( int idx in lstIdx )
		{
			if( i >= 3 )
			{
				new UI_WorldCareerCourseImg( this, TextureMgr.AlignOPT.CENTER_MID, marginx+width_l+(i%3)*gap , marginy+height_l, idx );
			}
			else
			{
				new UI_WorldCareerCourseImg( this, TextureMgr.AlignOPT.CENTER_MID, marginx+width_s+(i)*gap , marginy+height_s, idx );
			}

			i++;

		}
	}


	/// <summary>
	/// Collects tournament IDs in stage order and skips stages without a tournament. GetNextStage
	/// takes no argument, so the walk position lives in WCData itself.
	/// </summary>
	public List<int> SetCourseLst( WorldCareerData WCData )
	{
		List<int>	lstCourseIdx = new List<int>();

		WorldCareerStage	stage	= WCData.GetFirstStage();

		while( stage != null )
		{
			Tournament	tour	= stage.GetTournament();
			if( tour == null )
			{
				stage = WCData.GetNextStage();
				continue;
			}
				
			lstCourseIdx.Add( tour.ID );
			stage	= WCData.GetNextStage();
		}

		return	lstCourseIdx;
	
	}

	public override void Draw(Material mat)
	{
		float fRatio = TextureMgr.Instance.SCALE;

		TextureMgr.Instance.DrawInfo( _texBg, new Vector2( mRect.x, mRect.y ), new Vector2( 1.0f, 1.0f ), Color.white, TextureMgr.AlignOPT.LEFT_TOP );

		TextureMgr.Instance.DrawFont("font20", mRect.x + mRect.width / 2, mRect.y + mRect.height / 2 - 150 * fRatio, Singleton<LocalizedMgr>.Instance.GetLocalText(mWorldCareerDiffData.m_strName, true),Color.black, TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.enum_LANGUAGE_SMPLIEFIED_CHINESE);
		TextureMgr.Instance.DrawFont("font20", mRect.x + mRect.width / 2, mRect.y + mRect.height / 2 - 81 * fRatio, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1883", false), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.8f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.enum_LANGUAGE_SMPLIEFIED_CHINESE);

		DrawTitleStar();

		base.Draw (mat);


		// The lock overlay is drawn after the children, so it also covers the button and the
		// course icons.
		if( !mSelectBtn.IsVaildMatch() )
		{
			TextureMgr.Instance.DrawInfo( _texLock, new Vector2(mRect.x, mRect.y), new Vector2(1.0f, 1.0f), Color.white, TextureMgr.AlignOPT.LEFT_TOP );
		}


	}

	/// <summary>
	/// A touch on a locked card is forwarded to the button's ClickAction, which explains why the
	/// level is locked. Touches on an unlocked card reach only the base handler.
	/// </summary>
	public override bool onTouchUp_1 (Vector2 position)
	{
		if (!mSelectBtn.IsVaildMatch()) 
		{
			mSelectBtn.ClickAction();
		} 


		return base.onTouchUp_1 (position);
	}

	/// <summary>
	/// Stars start 93 units right of and 63 units below the card's top-left, 17.5 units apart, so
	/// three stars sit at x 93, 110.5 and 128 before scaling.
	/// </summary>
	private void DrawTitleStar()
	{
		float fRatio = TextureMgr.Instance.SCALE;
		int stars = mWorldCareerDiffData.m_iStar;

		float gap = 17.5f;
		int x = 93;
		int y = 63;

		for (int i = 0; i < stars; i++) 
		{
			TextureMgr.Instance.DrawInfo (_texStar, new Vector2 (mRect.x + (x + i * gap) * fRatio, mRect.y + (y) * fRatio), new Vector2(1.0f, 1.0f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
		}
	}

	private WorldCareerData	mWorldCareerData;
	private WorldCareerDiffSet	mWorldCareerDiffData;
	private UI_WorldCareerSelectBtn	mSelectBtn;

	TexInfo		_texBg= TaiManager.Instance.GetInfo( "worldcareer_mode_level_back" );
	TexInfo		_texStar= TaiManager.Instance.GetInfo( "friendship_select_title_star" );
	TexInfo		_texLock= TaiManager.Instance.GetInfo( "friendship_select_lock_bg" );
}

public class UI_WorldCareerCourseImg : GuiControl
{
	public UI_WorldCareerCourseImg(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, int tournamentID)
	{
		// For an unknown tournament ID, the constructor returns before Init, leaving the control
		// without a rect or texture.
		Tournament		tour = Singleton<DivisionManager>.Instance.GetTournament(tournamentID);
		if( tour == null )
			return;

		m_tour = tour;

		CCourseDataEntity		courseData = CCourseData.Instance.GetCourseData(m_tour.m_CoursePreset);
		CCourseIndexEntity		courseIndex = CCourseData.Instance.GetCourseIndexData(courseData.m_nCourseIndex);

		mCourseTexInfo = TaiManager.Instance.GetInfo( courseIndex.m_sCourseRankingIcon );

		OriginalInfo pOrgInfo = TextureMgr.AdjRect(parent, alignOpt, marginx, marginy, mCourseTexInfo.Width, mCourseTexInfo.Height);

		Init( parent, pOrgInfo );
	}

	public override void Draw(Material mat)
	{
		base.Draw (mat);

		float fRatio = TextureMgr.Instance.SCALE;

		// The course ranking icon is drawn at 80% size near the top. Below it, a tee badge shows
		// the tournament's tee count followed by a localized suffix.
		TextureMgr.Instance.DrawInfo(mCourseTexInfo, new Vector2(mRect.center.x, mRect.y + 23 * fRatio), new Vector2(0.8f, 0.8f), Color.white, TextureMgr.AlignOPT.CENTER_MID);

		TextureMgr.Instance.DrawInfo(mTeeBG, new Vector2(mRect.center.x, mRect.y + 65 * fRatio), Vector2.one, Color.white, TextureMgr.AlignOPT.CENTER_MID );
		TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.y + 65 * fRatio, m_tour.m_byTee.ToString() + Singleton<LocalizedMgr>.Instance.GetLocalText("strkey_T", false), gs.gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 0, 0.83f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.enum_LANGUAGE_SMPLIEFIED_CHINESE);
	}

	private TexInfo mCourseTexInfo;
	private TexInfo mTeeBG = TaiManager.Instance.GetTexInfo( "worldcareer_mode_level_T" );

	private Tournament m_tour;

}



public class UI_WorldCareerSelectBtn : Gui2ImgBtn
{
	public UI_WorldCareerSelectBtn (GuiControl parent, WorldCareerData WCdata, TextureMgr.AlignOPT alignOpt, float marginx, float marginy) : base( parent, "friendship_select_bt_off", "friendship_select_bt_on", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.EH_CLICK_WORLDCAREER_SELECT, 1.0f)
	{
		mWorldCareer = WCdata;

	}

	/// <summary>
	/// IsVaildMatch also fills mInvaildMatchText, so it runs before that text is shown. For a valid
	/// level, the manager's DifficultLevel is set now, before the player confirms, and the dialog
	/// names the difficulty.
	/// </summary>
	public override void ClickAction ()
	{
		base.ClickAction ();

		if( !IsVaildMatch() )
		{
			new UI_MessageBoxOK( mInvaildMatchText, ConstEHeader.EHTYPE.EH_CLICK_WORLDCAREER_SELECT_FAIL, false, false, 100 );
			return;
		}


		WorldCareerDiffSet		WCdiff = Singleton<WorldCareerManager>.Instance.GetWCDiff(mWorldCareer.m_SortedLv);

		Singleton<WorldCareerManager>.Instance.DifficultLevel = mWorldCareer.m_SortedLv;

		new UI_MessageBoxOKCancel( string.Format( Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1880", true), Singleton<LocalizedMgr>.Instance.GetLocalText( WCdiff.m_strName, false ) ), ConstEHeader.EHTYPE.EH_CLICK_WORLDCAREER_SELECT_OK, ConstEHeader.EHTYPE.EH_CLICK_WORLDCAREER_SELECT_CANCEL, false, eMsgBoxAlign.CENTER );


	}

	public override void Draw(Material mat)
	{
		base.Draw (mat);

		float fRatio = TextureMgr.Instance.SCALE;

		TextureMgr.Instance.DrawFont("font30", mRect.x + mRect.width / 2, mRect.y + mRect.height / 2, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1511", false),Color.black, TextureMgr.AlignOPT.CENTER_MID, 0, 0.8f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.enum_LANGUAGE_SMPLIEFIED_CHINESE);
	}

	/// <summary>
	/// A level whose difficulty set has m_Idx 0 is always locked. A level above the manager's
	/// MaxDifficultLevel is locked with a message naming the difficulty one level below it, so with
	/// MaxDifficultLevel 2, level 3 names level 2's difficulty. Any other level is valid and leaves
	/// the text unchanged.
	/// </summary>
	public bool IsVaildMatch()
	{
		WorldCareerDiffSet		MaxDiff ;

		if( Singleton<WorldCareerManager>.Instance.GetWCDiff(mWorldCareer.m_SortedLv).m_Idx == 0)
		{
			mInvaildMatchText= Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1908", true);
			return false;
		}

		if( Singleton<WorldCareerManager>.Instance.MaxDifficultLevel < mWorldCareer.m_SortedLv )
		{
			WorldCareerDiffSet		curDiff = Singleton<WorldCareerManager>.Instance.GetWCDiff(mWorldCareer.m_SortedLv -1);

			if( curDiff.m_Idx == 0)
			{
				MaxDiff = Singleton<WorldCareerManager>.Instance.GetWCDiff(Singleton<WorldCareerManager>.Instance.MaxDifficultLevel);
			}
			mInvaildMatchText= string.Format( Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1881", true),Singleton<LocalizedMgr>.Instance.GetLocalText(curDiff.m_strName,false));
			return false;
		}
		else
			return true;
	}

	private string mInvaildMatchText = string.Empty;

	private WorldCareerData	mWorldCareer;
}
