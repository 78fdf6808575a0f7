/*
 * Builds the general settings panel, volume sliders and on/off pairs for music and effect sound, a
 * row of language buttons, a logout button and a terms link, along with the button and slider
 * classes it uses. Sliders report to the panel by casting their parent and calling OnSetSlide on
 * each tap or drag, while OnClickOption and OnClickLanguage take toggle and language choices. Each
 * handler applies the change to a sound, schedule or network singleton and then stores it in
 * OptionManager.Instance.m_kCurOption and saves, except the language choice, which is only sent as
 * a network request. As in the optimize panel, the button for the current value is the disabled
 * one.
 */
using UnityEngine;
using NetMessage;

public class UI_OptionGameOptionPanel : GuiControl
{
	private TexInfo mBGTex;
	private TexInfo mOnTex;
	private TexInfo mOffTex;
	/// <summary>
	/// Values index mBoolOnBtn and mBoolOffBtn, and OPTION_BOOL_MAX (3) sizes both arrays.
	/// </summary>
	public enum OPTION_BOOLTYPE
	{
		OPTION_BOOL_BGM = 0,
		OPTION_BOOL_EFFECTSOUND,
		OPTION_BOOL_PUSH,
		OPTION_BOOL_MAX,
	};
	
	public enum OPTION_SLIDETYPE
	{
		OPTION_SLIDE_BGM = 0,
		OPTION_SLIDE_EFFECTSOUND,
		OPTION_SLIDE_MAX,
	};
	
	/// <summary>
	/// Toggle layout in unscaled units: On at x 333, Off at x 199, row i at y -5 + 66 * i; the
	/// language values below are handed to BatchLocalizingButton.
	/// </summary>
	private float fBtnMarginOnX = 333;
	private float fBtnMarginOffX = 199;
	private float fBtnMarginY = -5;
	private float fBtnOffsetY = 66;
	
	private float fLangBtnMarginX = 199;
	private float fLangBtnMarginY = 132;
	private float fLangBtnOffsetX = 135;
	private float fLangBtnOffsetY = 45;
	
	private UI_OptionBoolBtn[] mBoolOnBtn = new UI_OptionBoolBtn[(int)OPTION_BOOLTYPE.OPTION_BOOL_MAX];
	private UI_OptionBoolBtn[] mBoolOffBtn = new UI_OptionBoolBtn[(int)OPTION_BOOLTYPE.OPTION_BOOL_MAX];
	/// <summary>
	/// One entry per eLANGUAGE_CODE; SetLanguageButton reads every entry, so BatchLocalizingButton
	/// has to fill them all before it runs.
	/// </summary>
	private UI_OptionLanguageBtn[] mLanguageBtn = new UI_OptionLanguageBtn[(int)eLANGUAGE_CODE.MAX];
	private UI_OptionVolumeSlide[] mSlide = new UI_OptionVolumeSlide[(int)OPTION_SLIDETYPE.OPTION_SLIDE_MAX];	
	
	public UI_OptionGameOptionPanel(GuiControl parent, int iOffsetY)
	{
		mBGTex = TaiManager.Instance.GetInfo("ios_img_setting_bg");
		OriginalInfo mControlRt = TextureMgr.AdjRect(parent.ControlRt, TextureMgr.AlignOPT.CENTER_MID, 0, iOffsetY, (float)mBGTex.Width, (float)mBGTex.Height);
		Init(parent, mControlRt);
		
		// Both sliders start at the saved volumes; the effect-sound slider sits 67 units below the
		// music one.
		mSlide[0] = new UI_OptionVolumeSlide(this, "ios_img_settinggauge1", "ios_img_ingame_freesettinggauge2", TextureMgr.AlignOPT.LEFT_TOP, 555, 7, OptionManager.Instance.m_kCurOption.m_fBGMVolume, OPTION_SLIDETYPE.OPTION_SLIDE_BGM);
		mSlide[1] = new UI_OptionVolumeSlide(this, "ios_img_settinggauge1", "ios_img_ingame_freesettinggauge2", TextureMgr.AlignOPT.LEFT_TOP, 555, 74, OptionManager.Instance.m_kCurOption.m_fSEVolume, OPTION_SLIDETYPE.OPTION_SLIDE_EFFECTSOUND);

		mBoolOnBtn[0] = new UI_OptionBoolBtn(this, "SOURCECODE_349", fBtnMarginOnX, fBtnMarginY + fBtnOffsetY * 0, OPTION_BOOLTYPE.OPTION_BOOL_BGM, true);
		mBoolOnBtn[1] = new UI_OptionBoolBtn(this, "SOURCECODE_349", fBtnMarginOnX, fBtnMarginY + fBtnOffsetY * 1, OPTION_BOOLTYPE.OPTION_BOOL_EFFECTSOUND, true);
		mBoolOffBtn[0] = new UI_OptionBoolBtn(this, "SOURCECODE_350", fBtnMarginOffX, fBtnMarginY + fBtnOffsetY * 0, OPTION_BOOLTYPE.OPTION_BOOL_BGM, false);
		mBoolOffBtn[1] = new UI_OptionBoolBtn(this, "SOURCECODE_350", fBtnMarginOffX, fBtnMarginY + fBtnOffsetY * 1, OPTION_BOOLTYPE.OPTION_BOOL_EFFECTSOUND, false);
		SetButton(OPTION_BOOLTYPE.OPTION_BOOL_BGM, OptionManager.Instance.m_kCurOption.m_bBGM);
		SetButton(OPTION_BOOLTYPE.OPTION_BOOL_EFFECTSOUND, OptionManager.Instance.m_kCurOption.m_bEffectSound);

		Singleton<LocalizedMgr>.Instance.BatchLocalizingButton(this, mLanguageBtn, fLangBtnMarginX, fLangBtnOffsetX, fLangBtnMarginY, fLangBtnOffsetY, 4);
		
		// Both branches create the same logout button at (199, 299) and differ only in the
		// localized label; UI_OptionLogoutBtn checks the login kind again when clicked.
		if (Singleton<LoginData>.Instance.IsGuestLogin())
		{
			new UI_OptionLogoutBtn(this, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_486"), fBtnMarginOffX, 299);
		}
		else
		{
			new UI_OptionLogoutBtn(this, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_263"), fBtnMarginOffX, 299);
		}
		
		// The terms link sits 368 units right of the logout button, at x 567.
		new UI_LinkTermsBtn(this, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_918"), fBtnMarginOffX + 368, 299);
		
		// Runs after the language buttons exist so the current locale's button can be disabled.
		SetLanguageButton(OptionManager.Instance.m_kCurOption.m_eLocale);
	}
	
	public override void Draw(Material mat)
	{	
		float scale = TextureMgr.Instance.SCALE;
		TextureMgr.Instance.DrawInfo(mBGTex, mRect.x + mRect.width * .5f + 0 * scale, mRect.y + mRect.height * .5f + -30 * scale, TextureMgr.AlignOPT.CENTER_MID);
		base.Draw(mat);
		// Unlike the optimize panel, these labels are drawn after base.Draw, so they land over
		// whatever the base draws.
		TextureMgr.Instance.DrawFont("font30", mRect.x + 50 * scale, mRect.y + 4 * scale, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_257"),Color.white, TextureMgr.AlignOPT.LEFT_TOP, 0, 0.8f, true, -1, true, false, eLANGUAGE_CODE.LANGUAGE_ENGLISH);
		TextureMgr.Instance.DrawFont("font30", mRect.x + 50 * scale, mRect.y + 70 * scale, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_258"),Color.white, TextureMgr.AlignOPT.LEFT_TOP, 0, 0.8f, true, -1, true, false, eLANGUAGE_CODE.LANGUAGE_ENGLISH);
		TextureMgr.Instance.DrawFont("font30", mRect.x + 50 * scale, mRect.y + 180 * scale, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_260"),Color.white, TextureMgr.AlignOPT.LEFT_TOP, 0, 0.8f, true, -1, true, false, eLANGUAGE_CODE.LANGUAGE_ENGLISH);
		TextureMgr.Instance.DrawFont("font30", mRect.x + 50 * scale, mRect.y + 306 * scale, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_530"),Color.white, TextureMgr.AlignOPT.LEFT_TOP, 0, 0.8f, true, -1, true, false, eLANGUAGE_CODE.LANGUAGE_ENGLISH);
		
	}
	
	/// <summary>
	/// Same rule as the optimize panel: bOn true disables the On button and enables the Off one.
	/// </summary>
	public void SetButton(OPTION_BOOLTYPE eType, bool bOn)
	{
		if(eType == OPTION_BOOLTYPE.OPTION_BOOL_BGM)
		{
			mBoolOnBtn[0].Enable=!bOn;
			mBoolOffBtn[0].Enable=bOn;
		}
		else if(eType == OPTION_BOOLTYPE.OPTION_BOOL_EFFECTSOUND)
		{
			mBoolOnBtn[1].Enable=!bOn;
			mBoolOffBtn[1].Enable=bOn;
		}
		else if(eType == OPTION_BOOLTYPE.OPTION_BOOL_PUSH)
		{
			mBoolOnBtn[2].Enable=!bOn;
			mBoolOffBtn[2].Enable=bOn;
		}
	}
	
	public void OnClickOption(OPTION_BOOLTYPE eType, bool bOn)
	{
		if(eType == OPTION_BOOLTYPE.OPTION_BOOL_BGM)
		{
			// Turning music on restarts it and turning it off stops it, and only then is the mute
			// flag set to the opposite of bOn.
			if(bOn)	Singleton<BGMManager>.Instance.Restart();
			else	Singleton<BGMManager>.Instance.Stop(false);
			Singleton<BGMManager>.Instance.Mute = !bOn;
			
			OptionManager.Instance.m_kCurOption.m_bBGM = bOn;
			OptionManager.Instance.Save();
			SetButton(OPTION_BOOLTYPE.OPTION_BOOL_BGM, bOn);
		}
		else if(eType == OPTION_BOOLTYPE.OPTION_BOOL_EFFECTSOUND)
		{
			// The effect-sound branch only flips the mute flag; nothing is stopped or restarted.
			Singleton<EffectSoundManager>.Instance.Mute = !bOn;
			
			OptionManager.Instance.m_kCurOption.m_bEffectSound = bOn;
			OptionManager.Instance.Save();
			SetButton(OPTION_BOOLTYPE.OPTION_BOOL_EFFECTSOUND, bOn);
		}
		else if(eType == OPTION_BOOLTYPE.OPTION_BOOL_PUSH)
		{
			// Disabling push cancels every scheduled local notification before
			// ApplyPushAgreeOption(false); enabling calls ApplyPushAgreeOption(true) alone.
			if(bOn)	Singleton<ScheduleMgr>.Instance.ApplyPushAgreeOption(bOn);
			else
			{
				Singleton<ScheduleMgr>.Instance.CancelAllLocalNotifications();
				Singleton<ScheduleMgr>.Instance.ApplyPushAgreeOption(bOn);
			}

			OptionManager.Instance.m_kCurOption.m_bPush = bOn;
			OptionManager.Instance.Save();
			SetButton(OPTION_BOOLTYPE.OPTION_BOOL_PUSH, bOn);
		}
	}
	
	/// <summary>
	/// Disables just the button whose m_eLocale equals eType and enables the rest; a locale with no
	/// button leaves all of them enabled.
	/// </summary>
	public void SetLanguageButton(eLANGUAGE_CODE eType)
	{
		for(int i = 0; i < (int)eLANGUAGE_CODE.MAX; ++i)
		{
			mLanguageBtn[i].Enable=!(mLanguageBtn[i].m_eLocale == eType);
		}
	}
	
	/// <summary>
	/// Only sends the request; nothing here changes m_eLocale or calls SetLanguageButton.
	/// </summary>
	public void OnClickLanguage(eLANGUAGE_CODE eType)
	{
		Singleton<CNetwork>.Instance.GAME_REQ_SELECT_LANGUAGE(eType);
	}
	
	/// <summary>
	/// Applies the volume live and saves straight away; since the slider calls this on every drag
	/// event, Save runs once per drag update. Any other type does nothing.
	/// </summary>
	public void OnSetSlide(OPTION_SLIDETYPE eType, float fVolume)
	{
		if(eType == OPTION_SLIDETYPE.OPTION_SLIDE_BGM)
		{
			Singleton<BGMManager>.Instance.Volume = fVolume;
			OptionManager.Instance.m_kCurOption.m_fBGMVolume = fVolume;
			OptionManager.Instance.Save();
		}
		else if(eType == OPTION_SLIDETYPE.OPTION_SLIDE_EFFECTSOUND)
		{
			Singleton<EffectSoundManager>.Instance.Volume = fVolume;
			OptionManager.Instance.m_kCurOption.m_fSEVolume = fVolume;
			OptionManager.Instance.Save();
		}
	}
}

/// <summary>
/// Button whose label is a localization key: the key is kept in mText and Update replaces mBtnText
/// with its localized text each time, so labels follow a language change without the button being
/// rebuilt.
/// </summary>
public class UI_GameInfoBtn : Gui2ImgTextBtn
{
	private string mText;
	
	// 일반버튼
    public UI_GameInfoBtn(GuiControl parent, string imgName, string downImage, string btnText, string fontName, Color color, 
						TextureMgr.AlignOPT alignOpt, float marginx, float marginy, ConstEHeader.EHTYPE eType, float fTextScale = 0.8f)
					: base(parent, imgName, downImage, btnText, fontName, color, alignOpt, marginx, marginy, eType, fTextScale, false)
	{
		mText = btnText;
	}
	
	/// <summary>
	/// 글자색 변경 버튼
	/// </summary>
	/// <param name='parent'>
	/// Parent.
	/// </param>
	/// <param name='imgName'>
	/// Image name.
	/// </param>
	/// <param name='downImage'>
	/// Down image.
	/// </param>
	/// <param name='btnText'>
	/// Button text.
	/// </param>
	/// <param name='fontName'>
	/// Font name.
	/// </param>
	/// <param name='color'>
	/// Color.
	/// </param>
	/// <param name='downColor'>
	/// Down color.
	/// </param>
	/// <param name='alignOpt'>
	/// Align opt.
	/// </param>
	/// <param name='marginx'>
	/// Marginx.
	/// </param>
	/// <param name='marginy'>
	/// Marginy.
	/// </param>
	/// <param name='fTextScale'>
	/// F text scale.
	/// </param>
    public UI_GameInfoBtn(GuiControl parent, string imgName, string downImage, string btnText, string fontName, Color color, Color downColor, 
						TextureMgr.AlignOPT alignOpt, float marginx, float marginy, ConstEHeader.EHTYPE eType, float fTextScale = 0.8f)
					: base(parent, imgName, downImage, btnText, fontName, color, downColor, alignOpt, marginx, marginy, eType, fTextScale, false, 0, 2.0f)
	{
		mText = btnText;
	}
	
	public override void Update (int timeElapsed)
    {
		base.Update (timeElapsed);
		mBtnText = Singleton<LocalizedMgr>.Instance.GetLocalText(mText);
	}
}

/// <summary>
/// Slider that forwards its value, tagged with m_eOptionType, to the parent panel's OnSetSlide.
/// </summary>
public class UI_OptionVolumeSlide : UI_Slider
{
	public UI_OptionGameOptionPanel.OPTION_SLIDETYPE m_eOptionType;
	
	public UI_OptionVolumeSlide(GuiControl parent, string imgName, string pointImgName, TextureMgr.AlignOPT alignOpt, 
						float marginx, float marginy, float nPointPos, UI_OptionGameOptionPanel.OPTION_SLIDETYPE type)
					: base(parent, imgName, pointImgName, alignOpt, marginx, marginy, nPointPos)
	{
		m_eOptionType = type;
	}
	
	public override bool onTap_1(Vector2 position)
	{
		// The base handles the tap first so GetValue reads the position it has just set; the
		// parent has to be a UI_OptionGameOptionPanel or the as-cast gives null and the call
		// throws.
		bool result = base.onTap_1(position);		
		UI_OptionGameOptionPanel testPy = mParentControl as UI_OptionGameOptionPanel;
		testPy.OnSetSlide(m_eOptionType, GetValue());
		return result;
	}
	
	public override bool onDrag_1(Gesture_1drag h)
	{
		bool result = base.onDrag_1(h);
		UI_OptionGameOptionPanel testPy = mParentControl as UI_OptionGameOptionPanel;
		testPy.OnSetSlide(m_eOptionType, GetValue());
		return result;
	}
	
	/// <summary>
	/// The pointer grows with its position: mPointPos 0 gives scale 0.5, 0.5 gives 0.75 and 1 gives
	/// 1.0.
	/// </summary>
	protected override float GetPointScale()
	{
		return 0.5f + 0.5f * mPointPos;		
	}
}

public class UI_OptionLogoutBtn : Gui2ImgTextBtn
{
	public UI_OptionLogoutBtn(GuiControl parent, string text, float marginx, float marginy)
	: base( parent, "ios_btn_setting_logout_normal", "ios_btn_setting_logout_click", text,
			"font30", Color.black, Color.white, TextureMgr.AlignOPT.LEFT_TOP, 
			marginx, marginy, ConstEHeader.EHTYPE.BTN_COMMON_ALERT_YES, 0.733333337f, false, 0f, 2f)
	{	
	}
	
	public override void ClickAction()
	{
		// The options window is hidden first on both paths. A guest login raises a confirm event
		// with an empty argument and then sets SkipHubJoinConfirmMsgBox; any other login calls
		// TryLogout(true).
		OptionManager.Instance.mOptionMain.Hide();
		
		if (Singleton<LoginData>.Instance.IsGuestLogin())
		{
			CSceneMgr.Instance.UIEvent (ConstEHeader.EHTYPE.BTN_COMMON_CONFIRM, string.Empty);
			Singleton<HubJoinInductionManager>.Instance.SkipHubJoinConfirmMsgBox = true;
		}
		else
		{
			CEngine.Instance.TryLogout(true);
		}
	}
}

public class UI_LinkTermsBtn : Gui2ImgTextBtn
{
	public UI_LinkTermsBtn(GuiControl parent, string text, float marginx, float marginy)
	: base( parent, "ios_btn_setting_long_off", "ios_btn_setting_long_on", text,
			"font30", Color.black, Color.white, TextureMgr.AlignOPT.LEFT_TOP, 
			marginx, marginy, ConstEHeader.EHTYPE.BTN_COMMON_ALERT_YES, 0.733333337f, false, 0f, 2f)
	{	
	}
	
	public override void ClickAction()
	{
		// The address is itself a localized string, so each language can open a different page.
		Application.OpenURL(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_919"));
	}
}
