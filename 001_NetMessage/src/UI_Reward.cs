/*
 * Builds the immediate-mode popups shown after a quest reward or a grade promotion, plus the top
 * bar and buttons of the game-select screen. UI_RewardPackage looks up the goods for its shop ID
 * in Excute and creates confirm and close buttons that carry the quest index; those buttons work
 * through PopUpQueMgr's current popup and QuestManager. Both popups' Draw methods read
 * QuestManager._rewardDelay and draw nothing while real time since startup is below it, and the
 * confirm button writes that value. UI_GradeConfirm counts elapsed time in Update, then starts a
 * stamp animation whose callback reveals a second animation built in the constructor; a tap or the
 * back key closes it.
 */
using UnityEngine;


public class UI_RewardPackage : UI_RewardBase
{
	/// <summary>
	/// Used only in Excute, to find the goods whose item ID picks the item texture.
	/// </summary>
	int m_ShopID;
	int m_QuestID;

	TexInfo _texBg;
	TexInfo _texItemBg;
	TexInfo _texItem;

	/// <summary>
	/// Stays 0 when GetGoods returns null, and that 0 then goes to the texture-name lookup and
	/// GetItem.
	/// </summary>
	int m_ItemID;
	/// <summary>
	/// Chooses the left button's label key and is passed as that button's enable flag, which
	/// decides which click path UI_RewardConfirm takes.
	/// </summary>
	bool bInventory = true;

	public UI_RewardPackage(int shopId, int questIndex) :
		base(questIndex)
	{
		m_ShopID = shopId;
		m_QuestID = questIndex;
	}

	/// <summary>
	/// Runs base.Excute first, then loads textures, builds both buttons, shortens questDesc and
	/// attaches the package scroll, all reading the goods found here.
	/// </summary>
	public override void Excute()
	{
		base.Excute();

		_texBg = TaiManager.Instance.GetInfo("ios_img_popup_package");
		_texItemBg = TaiManager.Instance.GetInfo("ios_img_popup_result_itembg2");

		GoodsBase goods = Singleton<GoodsManager>.Instance.GetGoods(m_ShopID);
		if (goods != null)
			m_ItemID = goods.m_iItemID;
		string imgName = gs.gsString.GetItemTextureName(m_ItemID);
		_texItem = TaiManager.Instance.GetInfo(imgName);

		ItemBase item = Singleton<ItemManager>.Instance.GetItem(m_ItemID);

		if(bInventory)
		{
			// 인벤버튼
			leftButton = new UI_RewardConfirm(this, m_QuestID,
				Singleton<LocalizedMgr>.Instance.GetLocalText ("SOURCECODE_72", false),
				"font30", Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 190f, ConstEHeader.EHTYPE.RESULT_ITEMGET, bInventory);
		}
		else
		{
			leftButton = new UI_RewardConfirm(this, m_QuestID,
				Singleton<LocalizedMgr>.Instance.GetLocalText ("SOURCECODE_73", false),
				"font30", Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 190f, ConstEHeader.EHTYPE.RESULT_ITEMGET, bInventory);
		}
		//닫기버튼
		rightButton = new UI_RewardClose(this, m_QuestID,  TextureMgr.AlignOPT.CENTER_MID, 260, -220f);

		// StringReduece fits the description into 277 scaled pixels of font20; only when it came
		// back changed are the '#' and '$' characters stripped, so a text that already fits keeps
		// them.
		string desc =  CUtil.Instance.StringReduece("font20", base.questDesc, 277.0f*TextureMgr.Instance.SCALE, TextureMgr.AlignOPT.CENTER_MID);
		if(desc != questDesc)
		{
			desc = desc.Replace("#", string.Empty);
			desc = desc.Replace("$", string.Empty);
		}
		
		questDesc = desc;

		// 패키지 상품 정보
		new UI_BuyUsePakageScroll(this, goods, TextureMgr.AlignOPT.LEFT_TOP, 335f*GuiControl.SCALE, 230f*GuiControl.SCALE, 531f, 240f, 240f, false, false);
	}

	public override void Draw(Material mat)
	{
		// Nothing, not even the dimmed backdrop, is drawn until Time.realtimeSinceStartup reaches
		// the shared reward delay.
		if(Time.realtimeSinceStartup < Singleton<QuestManager>.Instance._rewardDelay)
		{
			return;
		}

		float fScale = TextureMgr.Instance.SCALE;

		// The panel centre anchors every element: the heading sits 216 scaled pixels above it and
		// the description 157 above, so with SCALE 1 and a centre y of 360 they land at 144 and
		// 203.
		float x = mRect.x + mRect.width/2;
		float y = mRect.y + mRect.height/2;

		// A 30% black rectangle over the whole screen dims everything behind the panel before it
		// is drawn.
		TextureMgr.Instance.DrawSolidRect(0, 0, Screen.width, Screen.height, new Color(0f, 0f, 0f, 0.30f));
		//목표달성
		TextureMgr.Instance.DrawInfo(_texBg, x, y, TextureMgr.AlignOPT.CENTER_MID);
		TextureMgr.Instance.DrawFont("font30", x, y - 216f * fScale, 
		                             Singleton<LocalizedMgr>.Instance.GetLocalText ("SOURCECODE_341", false), 
		                             Color.white, TextureMgr.AlignOPT.CENTER_MID);		
		//타이틀과 내용
		TextureMgr.Instance.DrawFont("font20", x, y - 157f * fScale, 
		                             questDesc, 
		                             gs.gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID);
				
		// Base drawing runs last, after the backdrop and the two text lines.
		base.Draw(mat);
	}
}

/// <summary>
/// Confirm button of a reward popup; its enable flag picks between closing the popup and completing
/// the quest.
/// </summary>
public class UI_RewardConfirm : UI_MessageBoxBigBtn
{
	int _questIndex;
	bool _enable = true;

	public UI_RewardConfirm(
		GuiControl parent, 
		int questIndex, 
		string btnText, string fontName, Color color, TextureMgr.AlignOPT alignOpt, float marginx, float marginy,
		ConstEHeader.EHTYPE eType = ConstEHeader.EHTYPE.RESULT_ITEMGET, bool enable = true
	) : base(parent, btnText, fontName, color, alignOpt, marginx, marginy, eType)
	{
		_questIndex = questIndex;
		_enable = enable;
	}

	/// <summary>
	/// With the flag off it only confirms the popup and returns; with it on, world-career quests
	/// are closed locally and others ask the server to complete them.
	/// </summary>
	public override void ClickAction()
	{
		// Disabled path: confirms any current popup, raises the current-goods UI event and sets
		// the reward delay without any quest check.
		if(!_enable)
		{
			if(Singleton<PopUpQueMgr>.Instance.CurPopup != null)
			{
				Singleton<PopUpQueMgr>.Instance.CurPopup.Confirm();
			}
			CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.UI_INGAME_CURRENTGOODS, "aaavvv");
			Singleton<QuestManager>.Instance._rewardDelay = 1f;
			return;
		}


		// World-career quests confirm and destroy the current popup if one exists, dequeue it
		// regardless, then run the clear check with true; a true result returns before the delay
		// is set.
		if(Singleton<QuestManager>.Instance.IsWorldCareerQuest(_questIndex))
		{
			if(Singleton<PopUpQueMgr>.Instance.CurPopup != null)
			{
				Singleton<PopUpQueMgr>.Instance.CurPopup.Confirm();
				Singleton<PopUpQueMgr>.Instance.CurPopup.DestroyCtrl(false);
			}
			Singleton<PopUpQueMgr>.Instance.Dequeue();

			if(Singleton<QuestManager>.Instance.CheckQuestClear(_questIndex, true) == true)
			{
				return;
			}
		}
		else
		{
			// Other quests return at once if the clear check passes; otherwise REQ_QUEST_COMPLETE
			// is sent for the index.
			if(Singleton<QuestManager>.Instance.CheckQuestClear(_questIndex) == true)
			{
				return;
			}
			Singleton<CNetwork>.Instance.REQ_QUEST_COMPLETE(_questIndex);

		}

		// Reached only when the clear check returned false.
		Singleton<QuestManager>.Instance._rewardDelay = 1f;
	}
}



public class UI_RewardClose : Gui2ImgBtn
{
	int _questIndex;
	public UI_RewardClose(
		GuiControl parent, 
		int questIndex,
		TextureMgr.AlignOPT alignOpt, float marginx, float marginy
		) : 
		base(parent, "ios_btn_popup_close_normal", "ios_btn_popup_close_click", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.RESULT_ITEMGET)
	{
		_questIndex = questIndex;
	}

	public override void ClickAction()
	{
		// The current popup is confirmed, destroyed and dequeued only while the queue has not
		// ended; the reward-list entry is removed in either case.
		if(!Singleton<PopUpQueMgr>.Instance.IsEndQueue())
		{
			Singleton<PopUpQueMgr>.Instance.CurPopup.Confirm();
			Singleton<PopUpQueMgr>.Instance.CurPopup.DestroyCtrl(false);
			Singleton<PopUpQueMgr>.Instance.Dequeue();
		}

		Singleton<QuestManager>.Instance.RemoveCreateRewardList(_questIndex);
	}
}

public class UI_GradeConfirm : GuiControl
{
	string _licenseGetTime;
	TexInfo _licenseBG;
	string _gradeName;
	string _nickName;
	NetMessage.eCHAR_GRADE _grade;

	#region stamp
	/// <summary>
	/// Threshold in the same units as Update's timeElapsed; _stampDelayTimeCur accumulates toward
	/// it.
	/// </summary>
	int _stampDelayTime;
	int _stampDelayTimeCur;
	bool _stampStart;
	#endregion
	
	float _fScale;

	UI_PromotionBoastButton _boastButton;
	
	// player profile image.
	TexInfo mProfileTex;
	TexInfo mProfileTexHub;
	
	/// <summary>
	/// When false, Update never creates the stamp animation, so EndOfStamp never fires and the
	/// after-stamp animation stays hidden.
	/// </summary>
	bool m_bMakeStampAni = true;

	public UI_GradeConfirm(GuiControl parent, int grade, string nickname, bool stampani = true)
	{
		// Covers the full screen so a tap anywhere reaches onTap_1.
		OriginalInfo screenRect = TextureMgr.AdjRect(new Rect(0,0, Screen.width, Screen.height));
		Init(parent, screenRect);
		SetLayer(0);
		_nickName = nickname;
		
		_stampDelayTime = 550;
		
		_fScale = TextureMgr.Instance.SCALE;
		m_bMakeStampAni = stampani;

		// Grades below 6 share one background; grade 6 and up append "_" and
		// GradeImgInitial(grade) to the texture name.
		if(grade < 6)
		{
			_licenseBG = TaiManager.Instance.GetInfo("ios_img_license_bg");
		}
		else
		{
			_licenseBG = TaiManager.Instance.GetInfo("ios_img_license_bg" + "_" +
			                                         gs.gsString.GradeImgInitial(grade));
		}

		this._grade = (NetMessage.eCHAR_GRADE)grade;
		// The grade name is wrapped in double quotes for display.
		this._gradeName = '"' + gs.gsString.GradeEngBig(this._grade) + '"';
		System.DateTime nowTime = System.DateTime.Now;
		// The date comes from the local clock, passed as year, month and day to the localized
		// format string.
		_licenseGetTime = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("strkey_YYMMDD", true),
		                                nowTime.Year, nowTime.Month, nowTime.Day);
		
		mProfileTex = TaiManager.Instance.GetInfo("ios_img_myinfo_profile_photoW");
		mProfileTexHub = HUB2.GetUserInfoFromWWW(Singleton<LoginData>.Instance.uid);
		
		// Only grades 6 and up get the after-stamp animation; it stays hidden until EndOfStamp
		// runs.
		if(grade >= 6)
		{
			_stampAfterStamp = new GuiOneShotAni(this, "TinyAni/" + "license" + "_" +
		                                                       gs.gsString.GradeImgInitial(grade),
			    new Vector2(mRect.center.x, mRect.center.y), null, true, 0, true);
			_stampAfterStamp.Hide();
		}
	}

	GuiOneShotAni_Enchant _stampAni;
	GuiOneShotAni _stampAfterStamp;

	#region stamp function
	/// <summary>
	/// Callback of the stamp animation; the null check covers grades below 6, which have no
	/// after-stamp animation.
	/// </summary>
	public void EndOfStamp()
	{
		if(_stampAfterStamp != null)
		{
			_stampAfterStamp.StepBegin();
			_stampAfterStamp.Show();
		}
	}
	#endregion

	public override void Update(int timeElapsed)
	{
		base.Update(timeElapsed);

		// With 200 per frame the counter reads 200, 400, 600, so the stamp starts on the third
		// update.
		_stampDelayTimeCur += timeElapsed;
		if(_stampDelayTime <= _stampDelayTimeCur)
			_stampStart = true;

		// The _stampAni null check creates the stamp once; the counter keeps growing and re-sets
		// _stampStart, but the animation already exists.
		if(_stampStart && _stampAni == null && m_bMakeStampAni == true)
		{
			_stampAni = new GuiOneShotAni_Enchant(this, "TinyAni/" + "approved",
				new Vector2(mRect.center.x - 264f * GuiControl.SCALE,  mRect.center.y - 114f * GuiControl.SCALE), 
			                               new FuncAfterOneShotAni(this.EndOfStamp));
			_stampStart = false;
		}
	}

	public override void Draw(Material mat)
	{
		if(Time.realtimeSinceStartup < Singleton<QuestManager>.Instance._rewardDelay)
		{
			return;
		}

		float fScale = TextureMgr.Instance.SCALE;

		TextureMgr.Instance.DrawSolidRect(0, 0, Screen.width, Screen.height, new Color(0f, 0f, 0f, 0.30f));
		
		TextureMgr.Instance.DrawInfo(_licenseBG, mRect.center, TextureMgr.AlignOPT.CENTER_MID);

		// Rows sit at fixed offsets from the centre (date 127 above, grade name 22 above, nickname
		// 60 below), each offset plus ValueTester.GetValue(n) and then scaled.
		TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y - 
		                             (127 + ValueTester.GetValue(0)) * fScale, _licenseGetTime, Color.black, TextureMgr.AlignOPT.CENTER_MID);
		TextureMgr.Instance.DrawFont("font30", mRect.center.x, mRect.center.y - 
		                             (22 + ValueTester.GetValue(1)) * fScale, _gradeName, Color.black, TextureMgr.AlignOPT.CENTER_MID);
		TextureMgr.Instance.DrawFont("font30", (float)mRect.center.x, mRect.center.y + 
		                             (60 + ValueTester.GetValue(2)) * fScale, _nickName, 
		                             Color.black, TextureMgr.AlignOPT.CENTER_MID);

		// The profile frame is drawn only when a hub texture exists; the hub texture is drawn at
		// the same point right after.
		if (null != mProfileTexHub)
			TextureMgr.Instance.DrawInfo(mProfileTex, new Vector2(mRect.center.x + 269f * GuiControl.SCALE, 
				mRect.center.y - (127 + ValueTester.GetValue(3)) * GuiControl.SCALE), 
				Vector2.one, 
				Color.white, 
				TextureMgr.AlignOPT.CENTER_MID);
		
		TextureMgr.Instance.DrawInfo(mProfileTexHub, new Vector2(mRect.center.x + 269f * GuiControl.SCALE,
		                                                         mRect.center.y - (127 + ValueTester.GetValue(3)) * GuiControl.SCALE), 
		                             Vector2.one, 
		                             Color.white, 
		                             TextureMgr.AlignOPT.CENTER_MID);
		
		base.Draw(mat);
	}

	/// <summary>
	/// Any tap closes the licence and re-enables the UGUI layer, as the back key does.
	/// </summary>
	public override bool onTap_1(Vector2 position)
	{
		this.Destroy();
		UIManager.Instance.SetSwitchGUIEnable(UIManager.eGUIType.UGUI, true);
		return true;
	}

	/// <summary>
	/// Back-key or gamepad button 0 release closes the licence like a tap; other keys return false
	/// and are not consumed.
	/// </summary>
	public override bool OnKeyEvent(KeyEvent e)
	{
		if (e.keyType == KeyEventType.BackKey_Up || e.keyType == KeyEventType.GamepadButton0_Up)
		{
			this.Destroy();
			UIManager.Instance.SetSwitchGUIEnable(UIManager.eGUIType.UGUI, true);
			return true;
		}
		return false;
	}

	public override void onDestroy()
	{
		base.onDestroy ();
	}
}

public class UI_SelectGameMenuTopBtnSet : UI_MenuTopBtnSet
{
	public UI_SelectGameMenuTopBtnSet(GuiControl parent) : base(parent)
	{
	}
}

/// <summary>
/// Top bar of the game-select screen; the division's main mode decides which extra button appears
/// and what the back key sends.
/// </summary>
public class UI_SelectGameMenuTop : UI_MenuTop
{
	
	protected string mTitle;
	private ConstEHeader.EHTYPE m_eType;

	public UI_SelectGameMenuTop(GuiControl parent, string title) :
	base(parent)
	{
		// Defaults to SELECTTEAM; a LIFE-mode division switches to UI_TOP4_RANK, and a missing
		// division keeps the default.
		ConstEHeader.EHTYPE eType = ConstEHeader.EHTYPE.SELECTTEAM;
		Division div = Singleton<DivisionManager>.Instance.GetDivision(LobbyActionMgr.Instance.DivisionID);
		if (null != div)
		{
			if (gs.Tournament.MAINMODE_TYPE.NORMAL == div.m_eMainModeType)
				eType = ConstEHeader.EHTYPE.SELECTTEAM;
			else if(gs.Tournament.MAINMODE_TYPE.LIFE == div.m_eMainModeType)
				eType = ConstEHeader.EHTYPE.UI_TOP4_RANK;
		}

		new UI_MainMenuTopBackBtn(this, "SOURCECODE_234", ConstEHeader.EHTYPE.SELECTMODE);
		
		new UI_GoToTheSelectGameMode(this, "SOURCECODE_1886", ConstEHeader.EHTYPE.UI_SUB_GAMETYPECHANGE, 90f);

		// The fourth button appears only outside LIFE mode, and m_eType is set only here, so in
		// LIFE mode it keeps the enum's default value.
		if(ConstEHeader.EHTYPE.UI_TOP4_RANK != eType)
		{
			new UI_MainMenuTopBackBtn4(this, "SOURCECODE_678", eType, -222);
			m_eType = eType;
		}
		new UI_SelectGameHeart(this, TextureMgr.AlignOPT.RIGHT_TOP, 198f, 40f);
	
		mTitle = title;
	}
	
	public override void Draw(Material mat)
	{
		base.Draw(mat);
		// The title starts 150 scaled pixels left of the bar's centre and is left-aligned on its
		// vertical middle.
		TextureMgr.Instance.DrawFont("font20", mRect.x + mRect.width/2 - 150*TextureMgr.Instance.SCALE, mRect.y + mRect.height*0.5f, mTitle,
		                             Color.white, TextureMgr.AlignOPT.LEFT_MID, 0, 1.5f);
	}

	public override bool OnKeyEvent(KeyEvent e)
	{
		if (e.keyType == KeyEventType.BackKey_Up || e.keyType == KeyEventType.GamepadButton0_Up)
		{
			// Back sends the event type chosen in the constructor with an empty argument.
			CSceneMgr.Instance.UIEvent(m_eType, string.Empty);
			return true;
		}

		return false;
	}
}

/// <summary>
/// Loads a disabled-state image and takes its enabled state from the caller; the label is drawn
/// below the button instead of on it.
/// </summary>
public class UI_SelecGameLeaderBoardBtn : Gui2ImgTextBtn
{
	public UI_SelecGameLeaderBoardBtn(GuiControl parent, string imgName, string downImage, string disableImage, string btnText,
	    string fontName, Color color, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, bool bEnable) :
		base(parent, imgName, downImage, btnText, fontName, color, alignOpt, marginx, marginy, ConstEHeader.EHTYPE.RESULT_ITEMGET, 0.8f, false)
	{
		mDisableImageName = TaiManager.Instance.GetInfo(disableImage);
		mEnable = bEnable;
	}
	
	public override void ClickAction()
	{
	}

	protected override void DrawText()
	{
		// The text is horizontally centred and anchored at its bottom to a point 2 scaled pixels
		// below the button's bottom edge.
		TextureMgr.Instance.DrawFont(mFontName, mRect.x + mRect.width*0.5f,
		                             mRect.y + mRect.height + 2f * TextureMgr.Instance.SCALE, 
		                             mBtnText, GetTextColor(), TextureMgr.AlignOPT.CENTER_BOT, 1, mTextScale);
	}
}

/// <summary>
/// Same setup as the leaderboard button but with a button scale; its DrawText override draws no
/// label.
/// </summary>
public class UI_SelecGameScoreCardBtn : Gui2ImgTextBtn
{
	public UI_SelecGameScoreCardBtn(GuiControl parent, string imgName, string downImage, string disableImage,
	                                float btnScale, string btnText, string fontName, Color color, TextureMgr.AlignOPT alignOpt,
	                                float marginx, float marginy, bool bEnable) :
		base(parent, imgName, downImage, btnScale, btnText, fontName, color, alignOpt, marginx, marginy,
			ConstEHeader.EHTYPE.RESULT_ITEMGET, 0.8f, false)
	{
		mDisableImageName = TaiManager.Instance.GetInfo(disableImage);
		mEnable = bEnable;
	}
	
	public override void ClickAction()
	{
	}

	protected override void DrawText()
	{

	}
}

/// <summary>
/// One-shot animation that always passes true as the base constructor's last argument.
/// </summary>
public class UI_EventAni : GuiOneShotAni
{
	public UI_EventAni(GuiControl parent, string aniName, Vector2 aniPos, FuncAfterOneShotAni funcAfterAni, bool bLoop = false, int loopCount = 0) :
		base(parent, aniName, aniPos, funcAfterAni, bLoop, loopCount, true)
	{
	}

	public override void Draw(Material mat)
	{
		base.Draw(mat);
	}
}
