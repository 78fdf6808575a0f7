/*
 * Builds the main lobby's menu controls on top of GuiControl. A two-tab header switches between
 * friend and PvP ranking and counts down to the weekly ranking reset. A benefit panel invites
 * guest logins to join the hub, and a right-side panel creates these along with the ranking list,
 * side buttons and a game mode panel. The side buttons each poll a manager about once a second to
 * decide whether to draw their new mark. Two bottom bars show the player's drink count against the
 * grade's limit: UI_MenuBottom also shows the recharge countdown and holds
 * MoneyActionMgr.BottomMenuOpen true while alive, and UI_MenuBottomDrink draws nothing while that
 * flag is set and fades itself out. UI_MainMenuRight's RunEvent reacts to the same two event
 * strings the ranking header raises.
 */
using System;
using UnityEngine;
using static ConstEHeader;

//랭킹 그림 
public class UI_RankingTitle : GuiControl
{
	/// <summary>
	/// Highlighted tab art. Only one of the two is drawn per frame, chosen by mFriendSelected.
	/// </summary>
	private TexInfo mFriendBtn;
	private TexInfo mTourBtn;
	/// <summary>
	/// Animated new mark near the top-right corner. It is shown while PvPRankMgr reports a new mark
	/// and hidden otherwise.
	/// </summary>
	private GuiOneShotAni mAniNewMark;

	/// <summary>
	/// Field initializers at the bottom of the class run before this body, so the values Refresh
	/// sets inside CheckLastWeekRanking are not overwritten. The width is fixed at 445 and the
	/// height follows the friend tab image. The new mark is created hidden, and Update decides its
	/// visibility afterwards.
	/// </summary>
	public UI_RankingTitle(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
	{
		mFriendBtn = TaiManager.Instance.GetInfo ("ios_btn_main_ranking_tab_friend");
		mTourBtn = TaiManager.Instance.GetInfo ("ios_btn_main_ranking_tab_tour");
		OriginalInfo info = TextureMgr.AdjRect(parent,alignOpt, marginx, marginy, 445, mFriendBtn.Height);
		Init(parent,info);
		
		//주간 리셋 체크
		CheckLastWeekRanking();

		//PVP 랭킹 챔피언 new
		float newMarkScale = TextureMgr.Instance.SCALE;
		// Offsets of 10 scaled units in from the right edge and down from the top keep the mark at
		// the same relative spot on any screen scale.
		mAniNewMark 	= new GuiOneShotAni(this, "TinyAni/new_small", new Vector2( mRect.x + mRect.width -(10f*newMarkScale), mRect.y + (10f*newMarkScale)));
		mAniNewMark.Hide();
		
	}

	public override void Draw(Material mat)
	{
		float _Scale = TextureMgr.Instance.SCALE;
		Color32 friendColor = Color.white;
		Color32 tourColor = Color.white;
		// The selected tab draws its art and gets black text, while the other label stays white.
		// Friend art is anchored left with a 3-unit nudge, and PvP art is anchored right 4 units
		// past xMax.
		if( mFriendSelected == true )
		{
			TextureMgr.Instance.DrawInfo(mFriendBtn, mRect.x-(3f*_Scale), mRect.y-(1f*_Scale), TextureMgr.AlignOPT.LEFT_TOP); 
			friendColor = Color.black;
		}
		else
		{
			TextureMgr.Instance.DrawInfo(mTourBtn, mRect.xMax+(4f*_Scale), mRect.y-(1f*_Scale), TextureMgr.AlignOPT.RIGHT_TOP);		
			tourColor = Color.black;
		}
		
		// X offsets of 118 and 325 place the two labels over the left and right halves of the
		// 445-wide strip. Both are centred vertically.
		TextureMgr.Instance.DrawFont("font30", mRect.x+(118f*TextureMgr.Instance.SCALE), mRect.y+(mRect.height*0.5f), Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_549"), friendColor, TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f, true, -1, true );
		TextureMgr.Instance.DrawFont("font30", mRect.x+(325f*TextureMgr.Instance.SCALE), mRect.y+(mRect.height*0.5f), Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_550"), tourColor, TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f, true, -1, true );

		// The countdown text is drawn only while the reset time is ahead; Refresh switches this
		// mode off once the remaining time reaches zero.
		if( mOnResetTimeMode == true )
		{
			// The format receives the days, hours and minutes of the remaining span. For example,
			// 2 days 3 hours 15 minutes 40 seconds passes 2, 3 and 15, and the seconds are
			// dropped.
			string rankingResetMsg = string.Format( Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_551"), m_remainRankingResetTime.Days,m_remainRankingResetTime.Hours, m_remainRankingResetTime.Minutes);
			TextureMgr.Instance.DrawFont("font20", mRect.x+(mRect.width*0.5f), mRect.y+(80f*TextureMgr.Instance.SCALE), rankingResetMsg, Color.white, TextureMgr.AlignOPT.CENTER_MID, 1);			
		}

		base.Draw(mat);
	}

	/// <summary>
	/// Recomputes the remaining time each frame from the stored reset instant. Once it reaches zero
	/// or below, it reruns the weekly check, whose Refresh fetches a new reset time or turns the
	/// countdown off.
	/// </summary>
	public override void Update(int timeElapsed)
	{
		if( mOnResetTimeMode == true )
		{
			//랭킹 리셋까지 시간 계산
			m_remainRankingResetTime = m_rankingResetTime - Singleton<TimeManager>.Instance.GetCurrentTime();
			
			//리셋 시간이 지났다면
			if( m_remainRankingResetTime.Ticks <= 0 )
			{
				//주간 리셋 체크
				CheckLastWeekRanking();
			}
		}
		
		base.Update(timeElapsed);

		//PVP 랭킹 챔피언 new
		if(Singleton<PvPRankMgr>.Instance.IsEnableNewMark())
		{
			if(!mAniNewMark.IsShow())
				mAniNewMark.Show();
		}
		else
		{
			if(mAniNewMark.IsShow())
				mAniNewMark.Hide();
		}
	}

	/// <summary>
	/// A tap only picks the tab, by which half of the rect was touched; the event is raised on
	/// touch-up. For example, with x 100 and width 445 the midpoint is 322.5, so a tap at 300
	/// selects friend ranking.
	/// </summary>
	public override bool onTap_1(Vector2 position)
	{
		if( position.x < (mRect.x + ( mRect.width * 0.5f ) ) )
			mFriendSelected = true;
		else		
			mFriendSelected = false;
		
		return true;
	}

	public override bool onTouchUp_1(Vector2 position)
	{
		//이미지 한장에서 나뉨
		if( mFriendSelected == true )
		{
			RunEvent(this, "FriendRanking");
		}
		else
		{
			RunEvent(this, "PVPRanking");
			
			//최신 PVP 랭킹 보기 시간을 갱신하지 위해
			Singleton<PvPRankMgr>.Instance.SaveNewMarkCheckTime();
		}
		
		return true;
	}

	/// <summary>
	/// Requests last week's friend ranking only when the login is not a guest, the current time
	/// falls in the manager's last-week window and IsConnect(20000) returns true. Refresh runs at
	/// the end even when any of these checks fail, so the reset time and countdown mode are updated
	/// either way.
	/// </summary>
	public void CheckLastWeekRanking()
	{
		//- 등록 전 유저라면 체크 하지 않는다.
		if( Singleton<LoginData>.Instance.IsGuestLogin() == false )
		{
			//- 랭킹 리셋 요일 24시부터 월요일 오전 9시까지 주간 랭킹 리셋 체크
			if( Singleton<FriendRankingManager>.Instance.IsEnableLastWeekRankingWindow(Singleton<TimeManager>.Instance.GetCurrentTime()) == true )
			{
				if( Singleton<CNetwork>.Instance.IsConnect(20000) == true )
				{
					// 주간 랭킹 정보 요청
					Singleton<CNetwork>.Instance.GAME_REQ_FRIEND_RANK_LAST_WEEK_INFO();
					
					//- 게임이 실행된 상태로 리셋 시간이 지났다면 
					if( Singleton<FriendRankingManager>.Instance.LastWeekRankingTimePassesInGame == false )
					{
						//- 랭킹 데이터를 가져오는 중에 팝업이 뜨지 않도록
						Singleton<FriendManager>.Instance.InitMyRank();
					}
					else
					{
						Singleton<FriendRankingManager>.Instance.LastWeekRankingTimePassesInGame = false;
					}
				}			
			}
		}

		Refresh();
	}
	
	/// <summary>
	/// Both reset values come from FriendRankingManager for the current time. This method only ever
	/// turns the countdown off; nothing shown sets mOnResetTimeMode back to true, so once it is
	/// off, Update stops checking the weekly reset.
	/// </summary>
	public override void Refresh()
	{
		base.Refresh();
		
		//- 랭킹 리셋 체크는 Refresh 로 하자.
		m_rankingResetTime = Singleton<FriendRankingManager>.Instance.GetRankingResetTime(Singleton<TimeManager>.Instance.GetCurrentTime());
		m_remainRankingResetTime = Singleton<FriendRankingManager>.Instance.GetRemainRankingResetTime(Singleton<TimeManager>.Instance.GetCurrentTime());
		
		//리셋 시간이 지났다면
		if( m_remainRankingResetTime.Ticks <= 0 )
		{
			mOnResetTimeMode = false;
		}
	}

	/// <summary>
	/// Both values start at zero and are filled by Refresh during construction.
	/// </summary>
	private System.TimeSpan m_remainRankingResetTime = new TimeSpan(0);		//남은 랭킹 리셋 시간
	private System.DateTime m_rankingResetTime = new DateTime(0);			//랭킹 리셋 시간(다음주 월요일)
	/// <summary>
	/// True selects the friend tab, which is the default on creation.
	/// </summary>
	private bool mFriendSelected = true;
	private bool mOnResetTimeMode = true;
}

/// <summary>
/// 메인화면  Hub 에 참여를 유도하기 위한 혜택 표시
/// </summary>
public class UI_MainJoinHubBenefit : GuiControl
{
	/// <summary>
	/// Textures are looked up in field initializers, so they are ready before the constructor sizes
	/// the control from m_texBG and m_texNormalBtn.
	/// </summary>
	private TexInfo m_texBG = TaiManager.Instance.GetInfo("ios_img_hubjoin_bg_small");
	private TexInfo m_texBenefitHeart = TaiManager.Instance.GetInfo("ios_img_hubjoin_heart");
	private TexInfo m_texBenefitStar = TaiManager.Instance.GetInfo("ios_img_hubjoin_star");
	private TexInfo m_texNormalBtn = TaiManager.Instance.GetInfo("ios_btn_hubjoin_normal");
	private TexInfo m_texClickBtn = TaiManager.Instance.GetInfo("ios_btn_hubjoin_click");
	private TexInfo m_texHubIcon = TaiManager.Instance.GetTexInfo("ios_btn_congratulation_c2shub");

	
	/// <summary>
	/// The rect is sized from unscaled texture sizes: the background height plus the button height.
	/// The scale argument only multiplies offsets and font sizes in Draw; UI_MainMenuRight passes
	/// 0.72. The BuildInfo messages are read once here.
	/// </summary>
	public UI_MainJoinHubBenefit(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float scale)
	{
		OriginalInfo info = TextureMgr.AdjRect(parent, alignOpt, marginx, marginy ,m_texBG.Width ,m_texBG.Height + m_texNormalBtn.Height);
		Init(parent, info);
		m_scale = scale;

		mWithHubMsg = BuildInfo.GetWithHubMsg();
		mWithHubBenefitMsg = BuildInfo.GetWithHubBenefitMsg();
		mWithHubBenefitMsg2 = BuildInfo.GetWithHubBenefitMsg2();
	}
	
	public override void Draw(Material mat)
	{
		// Combined factor for every offset is the screen scale times this panel's scale. For
		// example, SCALE 1 and m_scale 0.72 put the background 72 units below the top.
		float _Scale = TextureMgr.Instance.SCALE * m_scale;


		// 그림 그리기
		TexInfo btnTexture = m_texNormalBtn;
		// The pressed art is shown between onTap_1 and onTouchUp_1.
		if( m_bMouseDown == true )
		{
			btnTexture = m_texClickBtn;
		}

		TextureMgr.Instance.DrawInfo(btnTexture, new Vector2(mRect.x, mRect.y), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);

		TextureMgr.Instance.DrawInfo(m_texBG, new Vector2(mRect.x, mRect.y + (100f*_Scale)), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
		
		TextureMgr.Instance.DrawFont("font20", mRect.x + (81f * _Scale) , mRect.y + (270f * _Scale), mWithHubMsg, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f * m_scale);


		// DRATADEX Hub 아이콘 + DRATADEX Hub
		Rect rt = TextureMgr.Instance.DrawFont("font30", mRect.x + (mRect.width * 0.5f) + (40 * _Scale), mRect.y + (52f * _Scale), Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_616"), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.8f);
		
		// The hub icon is right-aligned 10 scaled units before the left edge of the title's
		// returned rect, so it stays beside the text whatever its localized length.
		TextureMgr.Instance.DrawInfo(m_texHubIcon, rt.x - 10 * _Scale, mRect.y + (15f * _Scale), TextureMgr.AlignOPT.RIGHT_TOP);


		//m_texBenefitHeart
		DrawBenefit( m_texBenefitHeart, mWithHubBenefitMsg, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_701"), 180f * _Scale, 116f * _Scale);

		//m_texBenefitStar
		DrawBenefit( m_texBenefitStar, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_761"), Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_702"), 331f * _Scale, 116f * _Scale);
		// Three benefit cells sit at x 180, 331 and 480 scaled units, all at y 116. The first
		// takes its description from BuildInfo, and the other two from localized text.
		DrawBenefit( m_texBenefitStar, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_762"), Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_703"), 480f * _Scale, 116f * _Scale);

		//하단 메세지
		TextureMgr.Instance.DrawFont("font20", mRect.x + (mRect.width * 0.5f) , mRect.y + (400f * _Scale), mWithHubBenefitMsg2, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f * m_scale);


		base.Draw(mat);
	}

	/// <summary>
	/// Offsets arrive already scaled by the caller, while the inner offsets are scaled here. The
	/// image is drawn at m_scale, an orange count is bottom-right aligned at (110,118), and a
	/// centred description sits at (53,154).
	/// </summary>
	public void DrawBenefit(TexInfo img, string strDesc, string strBenefitCount, float offsetX, float offsetY)
	{
		float _startX = mRect.x + offsetX;
		float _startY = mRect.y + offsetY;
		float scale = TextureMgr.Instance.SCALE * m_scale;
		
		
		TextureMgr.Instance.DrawInfo( img , new Vector2(_startX, _startY), new Vector2(m_scale, m_scale), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
		
		// 숫자
		TextureMgr.Instance.DrawFont("font55_Main", _startX + (110f * scale), _startY + (118f * scale), strBenefitCount, gs.gsColor.Orange, TextureMgr.AlignOPT.RIGHT_BOT, 0, 0.7f * m_scale);
		
		// Desc
		TextureMgr.Instance.DrawFont("font20", _startX + (53f * scale), _startY + (154f * scale), strDesc, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f * m_scale);
	}

	public override bool onTap_1(Vector2 position)
	{
		base.onTap_1(position);

		// Set after the base handler, for the pressed button art.
		m_bMouseDown = true;

		return true;
	}

	/// <summary>
	/// Release always clears the pressed state, but the hub window opens only if the finger lifts
	/// inside the rect, so sliding off cancels the tap.
	/// </summary>
	public override bool onTouchUp_1(Vector2 position)
	{
		base.onTouchUp_1(position);

		m_bMouseDown = false;

		if( mRect.Contains(position) == true )
		{
			CSceneMgr.Instance.UIEvent( EHTYPE.EH_HUB_WINDOW_OPEN , string.Empty );
			//팝업을 띄우고나서 다시 메인 화면으로 돌아 갔을 때 팝업이 떠있지 않아야함.
			Singleton<HubJoinInductionManager>.Instance.SkipHubJoinConfirmMsgBox = true;
		}
		return true;
	}

	private bool m_bMouseDown = false;
	
	// 텍스처가 변경되지 않으니 String 으로 변환해면 정보를 가지고 있자.
	private string mWithHubMsg;
	private string mWithHubBenefitMsg;
	private string mWithHubBenefitMsg2;	


	private float m_scale = 1f;
}


/// <summary>
/// Right-side main panel. The constructor builds every child in a fixed layout, and RunEvent
/// handles the ranking tab events.
/// </summary>
public class UI_MainMenuRight :  GuiControl
{
	/// <summary>
	/// Static, so RunEvent can show or hide the guest panel. It holds the panel from the most
	/// recent guest construction and is not cleared when a registered login builds this panel.
	/// </summary>
	public static UI_MainJoinHubBenefit mHubGuest = null;

	public UI_MainMenuRight( GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy ) 
	{
		mBGImg = TaiManager.Instance.GetInfo("ios_img_main_ranking_bg");

		OriginalInfo info = TextureMgr.AdjRect(parent,alignOpt, marginx, marginy, mBGImg.Width,mBGImg.Height);
		Init(parent, info);
		
		//친구 랭킹 , Pvp 랭킹
		new UI_RankingTitle(this, TextureMgr.AlignOPT.RIGHT_TOP, 20f, 16f);
		
		UI_Ranking rank = new UI_Ranking(this,TextureMgr.AlignOPT.CENTER_MID, 31f, 10f, 430f,327f,5f);
		rank.MakeScroll(this, TextureMgr.AlignOPT.LEFT_TOP, 522f, 125f,327f);

		// Guests get the hub benefit panel and an add-friend button that opens the hub window
		// instead of the friend-add flow.
		if( Singleton<LoginData>.Instance.IsGuestLogin() == true )
		{
			mHubGuest = new UI_MainJoinHubBenefit(this, TextureMgr.AlignOPT.RIGHT_TOP, 21f, 124f, 0.72f );
			new AddFriendBtn( this, "ios_icon_friendhubadd_normal", "ios_icon_friendhubadd_click",  TextureMgr.AlignOPT.LEFT_TOP, -3, 165, EHTYPE.EH_HUB_WINDOW_OPEN);
		}
		else
		{
			new AddFriendBtn(this, "ios_icon_friendadd_normal", "ios_icon_friendadd_click", TextureMgr.AlignOPT.LEFT_TOP, -3, 165, EHTYPE.EH_FRIEND_ADD);
		}
		//리뉴얼 후 도움말 챔피언 new
		if( !Singleton<HelpManager>.Instance.IsHelpOpenDataLoaded() )
			Singleton<HelpManager>.Instance.LoadHelpOpenData();
		// Side buttons are stacked 95 units apart, from y 165 (add friend) through 260 and 355 to
		// 450 (settings).
		new MailBtn( this, "ios_icon_mail_normal", "ios_icon_mail_click", TextureMgr.AlignOPT.LEFT_TOP, -3, 260, EHTYPE.EH_POSTBOX_OPEN);
		new HUBBtn( this, "ios_icon_c2shub_normal", "ios_icon_c2shub_click",TextureMgr.AlignOPT.LEFT_TOP, -3, 355, EHTYPE.EH_HUB_WINDOW_OPEN );
		//리뉴얼 후 도움말 챔피언 new
		new SettingBtn(this, "ios_icon_setting_normal", "ios_icon_setting_click",TextureMgr.AlignOPT.LEFT_TOP, -3, 450, EHTYPE.EH_MOVE_OPTION);	
		
		// The panel starts hidden; the public field keeps the reference.
		mGameModePanel = new UI_GameModePanel(this, TextureMgr.AlignOPT.LEFT_TOP, 62f, 0f);
		mGameModePanel.Hide();

		new UI_GameModePopupBtn(this, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_552"),
		                        				"font30",Color.black, TextureMgr.AlignOPT.LEFT_BOT, 75,18, EHTYPE.EH_UNKNOWN);	
		
		// Exactly one bottom-right quick button is made. Gift is chosen when that button type is
		// active; otherwise shop, when the player's level maps to a shop ID above zero; otherwise
		// help.
		if( Singleton<InappGiftOnOffMgr>.Instance.IsActive( GiftOnOffInfo.ButtonType.MAIN_MENU ) == true )
		{
			new UI_QuickGiftBtn(this, TextureMgr.AlignOPT.RIGHT_BOT, 23f, 13f);
		}
		// The quick shop's offer for the player's level, in the help's place.
		else if( Singleton<MainShopManager>.Instance.GetMainShopShopID( Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level ) > 0 )
		{
			new UI_QuickShopBtn(this, TextureMgr.AlignOPT.RIGHT_BOT, 15f, -1f);
		}
		else
		{
			new UI_QuickHelpBtn(this, TextureMgr.AlignOPT.RIGHT_BOT, 15f, -1f);
		}

		//scene에서 init 받을수 없음. scene 빠질까봐...
		if(Singleton<TutorialManager>.Instance.m_pCurTutorial != null)
		{
			UI_Tutorial_ClickNext2 pTuto = Singleton<TutorialManager>.Instance.m_pCurTutorial as UI_Tutorial_ClickNext2;
			if(pTuto != null)
				pTuto.mIsDraw = true;
		}

	}
	public override void Draw(Material mat)
	{
		TextureMgr.Instance.DrawInfo(mBGImg,mRect.x,mRect.y,TextureMgr.AlignOPT.LEFT_TOP);
		
		string str = "A ###4 6 12:40:32 AA ###4";
		
		base.Draw (mat);
	}
	
	/// <summary>
	/// Strings other than the two handled here do nothing, and the base RunEvent is not called.
	/// </summary>
	protected override void RunEvent(GuiControl sender, string args)
	{
		if( args == "FriendRanking" )
		{
			Singleton<LogManager>.Instance.LogUnity("F");
			// Friend ranking reshows the guest hub panel and PvP ranking hides it, so the panel
			// only appears beside the friend list.
			LobbyActionMgr.Instance.mUIRanking.ResetFriendList();

			if( mHubGuest != null)
			{
				mHubGuest.Show();
			}
		}
		else if( args == "PVPRanking" )
		{
			Singleton<LogManager>.Instance.LogUnity("PVP Ranking");
			// While the flag is set, opening PvP ranking requests the data from the server and
			// clears the flag. Later opens only reset the world list from the data already held.
			if( Singleton<PlayShopMgr>.Instance.WorldRankingLoadingFlag == true )
			{
				Singleton<CNetwork>.Instance.GAME_REQ_PVP_RANKING();
            	Singleton<PlayShopMgr>.Instance.WorldRankingLoadingFlag = false;
			}
			else
			{
	            LobbyActionMgr.Instance.mUIRanking.ResetWorldList();            	
			}

			if( mHubGuest != null)
			{
				mHubGuest.Hide();
			}
		}
	}
	
	private TexInfo mBGImg;	
	
	public UI_GameModePanel mGameModePanel;
}

/// <summary>
/// The new mark follows whether HUB2.ms_iMessageCount is non-zero. The static Instance points at
/// the latest button until onDestroy clears it.
/// </summary>
public class HUBBtn : Gui2ImgBtn
{
	private int mForTimeCheck;
	public static HUBBtn Instance;
	
	public HUBBtn( GuiControl parent, string imgName, string downImage, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, EHTYPE eType) 
		:base( parent, imgName, downImage, alignOpt, marginx, marginy, eType )
	{
		InitDrawNewMark( eNEW_MARK_STATE.NEW_MARK_ANI , new Vector2(mRect.x + 15.0f * TextureMgr.Instance.SCALE, mRect.y + 26.0f * TextureMgr.Instance.SCALE));
		
		// A count of zero hides the mark; any other count shows it.
		if( HUB2.ms_iMessageCount == 0 )
		{
			mDrawNewMark = false;
		}
		else
		{
			mDrawNewMark = true;
		}
		
		if( mDrawNewMark == true )
			SetDrawNewMarkPos(new Vector2(mRect.x + 15.0f * TextureMgr.Instance.SCALE, mRect.y + 26.0f * TextureMgr.Instance.SCALE));
		
		Instance = this;
	}
	
	public override void Update(int timeElapsed)
	{
		base.Update(timeElapsed);
		
		// Polls about once a second. Time accumulates until it passes 1000 ms, then resets to 0
		// without carrying the excess. For example, with 300 ms frames, checks happen at 1200 ms
		// and then every further 1200 ms.
		mForTimeCheck += timeElapsed;
		if( mForTimeCheck > 1000 )
		{
			mForTimeCheck = 0;
			if( HUB2.ms_iMessageCount == 0 )
			{
				mDrawNewMark = false;
			}
			else
			{
				mDrawNewMark = true;
			}
			
			if( mDrawNewMark == true )
				SetDrawNewMarkPos(new Vector2(mRect.x + 15.0f * TextureMgr.Instance.SCALE, mRect.y + 26.0f * TextureMgr.Instance.SCALE));		
			else
		   		UpdateDrawNewMark();
		}
	}
	
	/// <summary>
	/// Clears the static handle so it no longer points at this destroyed button.
	/// </summary>
	public override void onDestroy()
	{
		base.onDestroy();
		
		Instance = null;
	}
}

/// <summary>
/// Uses the same once-a-second polling as HUBBtn, with the mark driven by HelpManager's new help
/// open data.
/// </summary>
public class SettingBtn : Gui2ImgBtn
{	
	private int mForTimeCheck;
    
	public SettingBtn( GuiControl parent, string imgName, string downImage, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, EHTYPE eType) 
		:base( parent, imgName, downImage, alignOpt, marginx, marginy, eType )
	{
		InitDrawNewMark( eNEW_MARK_STATE.NEW_MARK_ANI , new Vector2(mRect.x + 15.0f * TextureMgr.Instance.SCALE, mRect.y + 26.0f * TextureMgr.Instance.SCALE));
		
		// When created from UI_MainMenuRight, the help open data has been loaded just before this
		// call.
		mDrawNewMark = (Singleton<HelpManager>.Instance.IsExistNewHelpOpenData() == true);
		
		if( mDrawNewMark == true )
			SetDrawNewMarkPos(new Vector2(mRect.x + 15.0f * TextureMgr.Instance.SCALE, mRect.y + 26.0f * TextureMgr.Instance.SCALE));
	}
	
	public override void Update(int timeElapsed)
	{

		base.Update(timeElapsed);
		
		mForTimeCheck += timeElapsed;
		if( mForTimeCheck > 1000 )
		{
			mForTimeCheck = 0;

			mDrawNewMark = (Singleton<HelpManager>.Instance.IsExistNewHelpOpenData() == true);
			
			if( mDrawNewMark == true )
				SetDrawNewMarkPos(new Vector2(mRect.x + 15.0f * TextureMgr.Instance.SCALE, mRect.y + 26.0f * TextureMgr.Instance.SCALE));		
			else
		   		UpdateDrawNewMark();
		}

	}
}

/// <summary>
/// Uses the same once-a-second polling pattern, with the mark following FriendManager.NewRecommend.
/// </summary>
public class AddFriendBtn : Gui2ImgBtn
{
	private int mForTimeCheck;
    
	public AddFriendBtn( GuiControl parent, string imgName, string downImage, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, EHTYPE eType) 
		:base( parent, imgName, downImage, alignOpt, marginx, marginy, eType )
	{
		int iNew = 0;
		InitDrawNewMark( eNEW_MARK_STATE.NEW_MARK_ANI , new Vector2(mRect.x + 15.0f * TextureMgr.Instance.SCALE, mRect.y + 26.0f * TextureMgr.Instance.SCALE));
		
		mDrawNewMark = Singleton<FriendManager>.Instance.NewRecommend;
		
		if( mDrawNewMark == true )
			SetDrawNewMarkPos(new Vector2(mRect.x + 15.0f * TextureMgr.Instance.SCALE, mRect.y + 26.0f * TextureMgr.Instance.SCALE));
	}
	
	public override void Update(int timeElapsed)
	{

		base.Update(timeElapsed);
		
		mForTimeCheck += timeElapsed;
		if( mForTimeCheck > 1000 )
		{
			mForTimeCheck = 0;
			mDrawNewMark = Singleton<FriendManager>.Instance.NewRecommend;
			
			if( mDrawNewMark == true )
				SetDrawNewMarkPos(new Vector2(mRect.x + 15.0f * TextureMgr.Instance.SCALE, mRect.y + 26.0f * TextureMgr.Instance.SCALE));		
			else
		   		UpdateDrawNewMark();
		}

	}
	
	public override void ClickAction()
	{
		base.ClickAction();
	}
}

//////////////////////////////////////////////
public class UI_MenuBottom_Right : GuiControl
{
	/// <summary>
	/// A 660 by 170 strip at the bottom right. With bBotIcon false it stays an empty container.
	/// Otherwise four icons are right-aligned at 280, 190, 100 and 10, which are 90 units apart.
	/// </summary>
	public UI_MenuBottom_Right( GuiControl parent, bool bBotIcon = true )
	{
		OriginalInfo info = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.RIGHT_BOT, 0, 0, 660, 170);
		Init(parent, info);
		
		if( bBotIcon == true )
		{
			float _Scale = TextureMgr.Instance.SCALE;
			//메일/선물/설정 
			new MailBtn(this, "ios_icon_mail_normal", "ios_icon_mail_click", TextureMgr.AlignOPT.RIGHT_BOT, 280, 0, EHTYPE.EH_POSTBOX_OPEN);
			new Gui2ImgBtn( this, "ios_icon_present_normal", "ios_icon_present_click", TextureMgr.AlignOPT.RIGHT_BOT, 190, 0, EHTYPE.EH_SEND_PRESENT);
			new Gui2ImgBtn(this, "ios_icon_c2shub_normal", "ios_icon_c2shub_click",TextureMgr.AlignOPT.RIGHT_BOT, 100, 0, EHTYPE.EH_HUB_WINDOW_OPEN );
			new Gui2ImgBtn( this, "ios_icon_setting_normal", "ios_icon_setting_click", TextureMgr.AlignOPT.RIGHT_BOT, 10, 0, EHTYPE.EH_MOVE_OPTION);
		}
	}	
}

/// <summary>
/// Temporary drink readout that fades in, holds, fades out and then destroys itself.
/// </summary>
public class UI_MenuBottomDrink : GuiControl
{
	public UI_MenuBottomDrink(GuiControl parent)
	{
		OriginalInfo info = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.LEFT_BOT, 0, 0, 200, 170);
		Init(parent, info);
		_texDrink = TaiManager.Instance.GetInfo("ios_img_main_drink");
		_texBg = TaiManager.Instance.GetInfo("ios_img_main_underbar_heartbg");
		mUseGesture = false;
	}
	public override void Draw(Material mat)
	{
		// Draws nothing while UI_MenuBottom holds BottomMenuOpen true. Update still advances the
		// fade timer meanwhile.
		if (Singleton<MoneyActionMgr>.Instance.BottomMenuOpen == true)
			return;
		
		base.Draw(mat);
		
		float _Scale = TextureMgr.Instance.SCALE;
		
		TextureMgr.Instance.DrawInfo(_texBg, mRect.x + mRect.width / 2, mRect.y + mRect.height, Vector2.one, new Color(1.0f, 1.0f, 1.0f, m_fAlpha), TextureMgr.AlignOPT.CENTER_BOT);
		TextureMgr.Instance.DrawInfo(_texDrink, mRect.x + 64 * _Scale, mRect.y + 125 * _Scale,Vector2.one, new Color(1, 1, 1, m_fAlpha), TextureMgr.AlignOPT.LEFT_TOP);
		
		Color drawColor = new Color(1, 1, 1, m_fAlpha);
		DrinkInfo drinkInfo = Singleton<DrinkManager>.Instance.GetDrinkInfo(Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.grade);
		int drinkValue = Singleton<MoneyActionMgr>.Instance.DrawHeart;
		// The count turns orange once it is at or above the grade's limit.
		if (drinkValue >= drinkInfo.mDrinkLimit)
		{
			drawColor = new Color(1.0f, 0.7f, 0.0f, m_fAlpha);
		}
		
		Rect rt = TextureMgr.Instance.DrawFont("font30", mRect.x + 104 * _Scale, mRect.y + 127 *_Scale, drinkValue.ToString(), drawColor, TextureMgr.AlignOPT.LEFT_TOP, 0 ,1.0f );
		// The limit text starts at the right edge of the count's returned rect, giving for example
		// "7/10".
		TextureMgr.Instance.DrawFont("font30", rt.x + rt.width, mRect.y + 127 * _Scale, "/" + drinkInfo.mDrinkLimit.ToString(), new Color(1, 1, 1, m_fAlpha), TextureMgr.AlignOPT.LEFT_TOP, 0, 1.0f );		
	}
	
	public override void Update(int timeElapsed)
	{
		base.Update(timeElapsed);

		// At 0.002 per ms, alpha passes 1 about 500 ms in and keeps rising unclamped until the
		// 1000 ms mark. It is then pinned to 1 until 5000 ms and falls at the same rate, crossing
		// 0 near 5500 ms. At 6000 ms the control destroys itself.
		float fAlphaSpeed = 0.002f;
		m_nCurTime += timeElapsed;
		if(m_nCurTime < 1000)
		{
			m_fAlpha += timeElapsed * fAlphaSpeed;
		}
		else if(m_nCurTime < 5000)
		{
			m_fAlpha = 1.0f;
		}
		else if(m_nCurTime < 6000)
		{
			m_fAlpha -= timeElapsed * fAlphaSpeed;
		}
		else
		{
			Destroy(false);
		}
	}

	float m_fAlpha = 0.0f;
	int m_nCurTime = 0;
	
	TexInfo	_texBg;
	TexInfo	_texDrink;
	TexInfo	_texDringEvent;	
	EventBannerData _pEventBannerData = null;
}

/// <summary>
/// Main-screen bottom bar. While this bar exists, it keeps MoneyActionMgr.BottomMenuOpen true.
/// </summary>
public class UI_MenuBottom : GuiControl
{
	public UI_MenuBottom(GuiControl parent, bool bBotIcon = true)
	{
		// This local shadows the field of the same name and value that Draw reads, so the two must
		// change together. It lifts the contents 30 units, and the rect is 960 by 170.
		float fOffsety = 30f;
		OriginalInfo info = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.LEFT_BOT, 0, 0, 960, 200 - fOffsety);//170
		Init(parent, info);
		
		_texBg            = TaiManager.Instance.GetInfo("ios_img_main_underbar_iconbg");
		_texDrink         = TaiManager.Instance.GetInfo("ios_img_main_drink");	
		_texTimeBG        = TaiManager.Instance.GetInfo("ios_img_main_drink_timebg");
		_texDrinkEvent = TaiManager.Instance.GetInfo("ios_img_main_drink_timebg_event");

		new UI_MenuBottomCash(this, "ios_btn_result_cash+_normal", "ios_btn_result_cash+_click", TextureMgr.AlignOPT.LEFT_TOP, 12, 145 - fOffsety, EHTYPE.EH_UNKNOWN);
		new UI_MenuBottomGalrarexAdBtn(this, 0, 37 - fOffsety);

		{
			// moneymgr 에서 처리하던거  if is main menu가 사라짐
			Singleton<MoneyActionMgr>.Instance.BottomMenuOpen = true;
		}
		
		int level = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level;
		// The heart event banner for the player's level, if any, selects the event timer
		// background in DrawRemainTime.
		_pEventBannerData = Singleton<EventBannerManager>.Instance.GetEventBannerData(eEVENT_BANNER.eEVENT_BANNER_HEART, level);
	}
	public override void Draw(Material mat)
	{
		float _Scale = TextureMgr.Instance.SCALE;
		// Tiles the background from the rect's left edge until x passes the screen width plus one
		// tile. For example, a 200-wide tile at scale 1 on a 960 screen is drawn at 0, 200, 400,
		// 600, 800 and 1000.
		for (float fX = 0.0f; fX <= Screen.width + _texBg.Width * _Scale; fX += _texBg.Width * _Scale)
		{
			TextureMgr.Instance.DrawInfo(_texBg, new Vector2(mRect.x + fX, mRect.y + mRect.height), new Vector2(1, 1), new Color(1, 1, 1, 1), TextureMgr.AlignOPT.LEFT_BOT);
		}
		
		TextureMgr.Instance.DrawInfo(_texDrink, mRect.x + 64 * _Scale, mRect.y + (155 - fOffsety) * _Scale, TextureMgr.AlignOPT.LEFT_TOP);

		Color drawColor = Color.white;
		
		DrinkInfo drinkInfo = Singleton<DrinkManager>.Instance.GetDrinkInfo( Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.grade );
		int drinkValue = Singleton<MoneyActionMgr>.Instance.DrawHeart;
		// At or above the grade's limit, only the count is drawn, in orange. Below the limit, a
		// white "/limit" follows, for example "3/5".
		if( drinkInfo != null && drinkValue >= drinkInfo.mDrinkLimit )
			drawColor = gs.gsColor.Orange;
		
		Rect rt = TextureMgr.Instance.DrawFont("font30_Main", mRect.x + 104 * _Scale, mRect.y + (157 - fOffsety) * _Scale, 
		                                       drinkValue.ToString(), drawColor, TextureMgr.AlignOPT.LEFT_TOP, 0, 1.0f );		

		Rect maxRt = rt;
		
		if (drinkInfo != null && drinkValue < drinkInfo.mDrinkLimit)
		{
			maxRt = TextureMgr.Instance.DrawFont("font30_Main", rt.x + rt.width, mRect.y + (157 - fOffsety) * _Scale, "/" +  drinkInfo.mDrinkLimit.ToString(),
			                             Color.white, TextureMgr.AlignOPT.LEFT_TOP, 0, 1.0f );
		}
		
		// The countdown is placed 12 scaled units right of whichever text ended last, and is drawn
		// only while ChargeCount is above zero.
		if (Singleton<DrinkManager>.Instance.mCurChargeInfoSet.ChargeCount > 0)
		{
			DrawRemainTime(maxRt.x + maxRt.width + 12 * _Scale, mRect.y + (157 - fOffsety) * _Scale, 1.0f);
		}
		
		base.Draw(mat);
	}
	
	/// <summary>
	/// Returns early when m_MyInfo.drink is at or above the limit, or when DrinkManager.mAddedTime
	/// has year 1900. Draw reads DrawHeart for the count, while this method reads m_MyInfo.drink.
	/// </summary>
	private void DrawRemainTime(float x, float y, float alpha)
	{
		float _Scale = TextureMgr.Instance.SCALE;
		
		DrinkInfo dInfo = Singleton<DrinkManager>.Instance.GetDrinkInfo( Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.grade );
		int drinkValue = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.drink;
		if( dInfo != null && drinkValue >= dInfo.mDrinkLimit )
			return;
		
		if (Singleton<DrinkManager>.Instance.mAddedTime.Year == 1900)
			return;
		
		TimeSpan remainTime = Singleton<DrinkManager>.Instance.RemainTime();
		// Only minutes and seconds are shown, two digits each. For example, 1 h 2 min 5 s shows
		// "02:05" and the hour is dropped.
		string mSeconds = string.Format( "{0:00}:{1:00}", remainTime.Minutes , remainTime.Seconds );
		
		TexInfo	drawTexture = _texTimeBG;
		
		float drawX = 0.0f;
		float drawY = 0.0f;
		
		// Inside the banner's date window, the event background is used instead, nudged 1 scaled
		// unit left and 16 up. The time text position does not change.
		if( ( _pEventBannerData != null ) && ( _pEventBannerData.CheckDateCondition( Singleton<TimeManager>.Instance.GetCurrentTime() ) ) )
		{
			drawTexture = _texDrinkEvent;
			drawX = -1.0f * _Scale;
			drawY = -16.0f * _Scale;
		}
		
		TextureMgr.Instance.DrawInfo(drawTexture, new Vector2(x + drawX, y + drawY), new Vector2(1, 1), new Color(1, 1, 1, alpha), TextureMgr.AlignOPT.LEFT_TOP);
		
		TextureMgr.Instance.DrawFont("font20_Main", x + 11 * TextureMgr.Instance.SCALE, y + 4 * TextureMgr.Instance.SCALE, 
		 	                            mSeconds, new Color(1.0f, 0.7f, 0.0f, alpha), TextureMgr.AlignOPT.LEFT_TOP, 0 ,1.0f );		
	}
	
	/// <summary>
	/// Counts mViewAlpha down to a floor of 0 by elapsed ms. Whenever DrinkManager raises
	/// mDrawTime, it consumes the flag and restarts the count at 5000.
	/// </summary>
	public override void Update(int timeElapsed)
	{
		base.Update(timeElapsed);

		if (mViewAlpha > 0)
		{
			mViewAlpha -= timeElapsed;
			if (mViewAlpha < 0)
				mViewAlpha = 0;
		}

		if ( Singleton<DrinkManager>.Instance.mDrawTime )
		{
			Singleton<DrinkManager>.Instance.mDrawTime = false;
			mViewAlpha = 5000f;
		}
	}
	
	float mViewAlpha = 5000f;
	float fOffsety = 30f;
	
	TexInfo		_texBg;
	TexInfo		_texDrink;
	TexInfo		_texDrinkEvent;
	TexInfo		_texTimeBG;	
	EventBannerData _pEventBannerData = null;
	
	/// <summary>
	/// Clears the flag set in the constructor, which lets UI_MenuBottomDrink draw again.
	/// </summary>
	public override void onDestroy()
	{
		Singleton<MoneyActionMgr>.Instance.BottomMenuOpen = false;
		
		base.onDestroy ();
	}
}
