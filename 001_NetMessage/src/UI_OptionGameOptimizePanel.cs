/*
 * Builds a panel of four on/off option rows, each a pair of UI_OptimizeBoolBtn toggles that show
 * and edit fields of OptionManager.Instance.m_kCurOption. The constructor creates the buttons and
 * syncs them from the stored options through SetButton. A click on a usable button calls
 * OnClickOption on its parent panel, which writes the option, saves it and calls SetButton again.
 * The value currently in effect is marked by disabling its button, so the enabled half of each
 * pair is the one that switches the value. Draw paints the row backgrounds and localized labels,
 * then defers to the base draw.
 */
using UnityEngine;
using NetMessage;

public class UI_OptionGameOptimizePanel : GuiControl
{
	private TexInfo mBGTex;
	private TexInfo mBGTex2;
	private TexInfo mBGTex3;
	private TexInfo mOnTex;
	private TexInfo mOffTex;
	/// <summary>
	/// Row identifiers; each value is also the index into mBoolOnBtn and mBoolOffBtn, and
	/// OPTIMIZE_BOOL_MAX (4) sizes both arrays, so a new row has to be added before
	/// OPTIMIZE_BOOL_MAX.
	/// </summary>
	public enum OPTIMIZE_BOOLTYPE
	{
		OPTIMIZE_BOOL_PERFECTSHOTEFFECT = 0,
		OPTIMIZE_BOOL_PERFECTSHOTTEXT,
		OPTIMIZE_BOOL_SHOTGUIDE,
		OPTIMIZE_BOOL_GAUGETYPE,
		OPTIMIZE_BOOL_MAX,
	};
	
	/// <summary>
	/// Layout in unscaled units: On buttons at x 633, Off buttons at x 499, and row i at y -9 + 66
	/// * i, so row 3 sits at y 189.
	/// </summary>
	private float m_fBtnMarginOnX = 633;
	private float m_fBtnMarginOffX = 499;
	private float m_fBtnMarginY = -9;
	private float m_fBtnOffsetY = 66;
	
	private UI_OptimizeBoolBtn[] mBoolOnBtn = new UI_OptimizeBoolBtn[(int)OPTIMIZE_BOOLTYPE.OPTIMIZE_BOOL_MAX];
	private UI_OptimizeBoolBtn[] mBoolOffBtn = new UI_OptimizeBoolBtn[(int)OPTIMIZE_BOOLTYPE.OPTIMIZE_BOOL_MAX];
	
	/// <summary>
	/// m_bUsePerfectShotEffectOption, m_bUsePerfectShotTextOption and m_bUseShotGuide are passed as
	/// each button's bUseButton, and m_bUseShotGuide is shared by rows 2 and 3; a button built with
	/// false ignores clicks and draws its label at half alpha.
	/// </summary>
	bool m_bUsePerfectShotEffectOption = true;
	bool m_bUsePerfectShotTextOption = true;
	bool m_bUsePushOption = true;
	bool m_bUseShotGuide = true;
	bool m_bUseInvite = true;
	
	public UI_OptionGameOptimizePanel(GuiControl parent, int iOffsetY)
	{
		mBGTex = TaiManager.Instance.GetInfo("ios_img_setting_bg_back");
		mBGTex2 = TaiManager.Instance.GetInfo("ios_img_setting_bg_2");
		mBGTex3 = TaiManager.Instance.GetInfo("ios_img_setting_bg_1");
		
		// The panel takes the back texture's size and is centred in the parent, shifted by
		// iOffsetY; Init runs before the buttons are built because each of them reads this panel's
		// ControlRt for its own placement.
		OriginalInfo mControlRt = TextureMgr.AdjRect(parent.ControlRt, TextureMgr.AlignOPT.CENTER_MID, 0, iOffsetY, (float)mBGTex.Width, (float)mBGTex.Height);
		Init(parent, mControlRt);
		
		// Each row gets an On half (bOnButton true) and an Off half; the first three rows share
		// the label keys SOURCECODE_349 and SOURCECODE_350, and the gauge row uses its own keys,
		// which UI_GameInfoBtn localizes on every Update.
		mBoolOnBtn[0] = new UI_OptimizeBoolBtn(this, "SOURCECODE_349", m_fBtnMarginOnX, m_fBtnMarginY + m_fBtnOffsetY * 0,  OPTIMIZE_BOOLTYPE.OPTIMIZE_BOOL_PERFECTSHOTEFFECT, true, m_bUsePerfectShotEffectOption);
		mBoolOnBtn[1] = new UI_OptimizeBoolBtn(this, "SOURCECODE_349", m_fBtnMarginOnX, m_fBtnMarginY + m_fBtnOffsetY * 1,  OPTIMIZE_BOOLTYPE.OPTIMIZE_BOOL_PERFECTSHOTTEXT, true, m_bUsePerfectShotTextOption);
		mBoolOnBtn[2] = new UI_OptimizeBoolBtn(this, "SOURCECODE_349", m_fBtnMarginOnX, m_fBtnMarginY + m_fBtnOffsetY * 2,  OPTIMIZE_BOOLTYPE.OPTIMIZE_BOOL_SHOTGUIDE, true, m_bUseShotGuide);
		mBoolOnBtn[3] = new UI_OptimizeBoolBtn(this, "Bar_Gauge_Option_Select2", m_fBtnMarginOnX, m_fBtnMarginY + m_fBtnOffsetY * 3,  OPTIMIZE_BOOLTYPE.OPTIMIZE_BOOL_GAUGETYPE, true, m_bUseShotGuide);
		mBoolOffBtn[0] = new UI_OptimizeBoolBtn(this, "SOURCECODE_350", m_fBtnMarginOffX, m_fBtnMarginY + m_fBtnOffsetY * 0,  OPTIMIZE_BOOLTYPE.OPTIMIZE_BOOL_PERFECTSHOTEFFECT, false, m_bUsePerfectShotEffectOption);
		mBoolOffBtn[1] = new UI_OptimizeBoolBtn(this, "SOURCECODE_350", m_fBtnMarginOffX, m_fBtnMarginY + m_fBtnOffsetY * 1,  OPTIMIZE_BOOLTYPE.OPTIMIZE_BOOL_PERFECTSHOTTEXT, false, m_bUsePerfectShotTextOption);
		mBoolOffBtn[2] = new UI_OptimizeBoolBtn(this, "SOURCECODE_350", m_fBtnMarginOffX, m_fBtnMarginY + m_fBtnOffsetY * 2,  OPTIMIZE_BOOLTYPE.OPTIMIZE_BOOL_SHOTGUIDE, false, m_bUseShotGuide);
		mBoolOffBtn[3] = new UI_OptimizeBoolBtn(this, "Bar_Gauge_Option_Select1", m_fBtnMarginOffX, m_fBtnMarginY + m_fBtnOffsetY * 3,  OPTIMIZE_BOOLTYPE.OPTIMIZE_BOOL_GAUGETYPE, false, m_bUseShotGuide);
		
		// Sync every pair with the saved options; this has to follow the array fills above, since
		// SetButton dereferences both entries of a row.
		SetButton(OPTIMIZE_BOOLTYPE.OPTIMIZE_BOOL_PERFECTSHOTEFFECT, OptionManager.Instance.m_kCurOption.m_bPerfectShotEffect);
		SetButton(OPTIMIZE_BOOLTYPE.OPTIMIZE_BOOL_PERFECTSHOTTEXT, OptionManager.Instance.m_kCurOption.m_bPerfectShotText);
		SetButton(OPTIMIZE_BOOLTYPE.OPTIMIZE_BOOL_SHOTGUIDE, OptionManager.Instance.m_kCurOption.m_bShotGuide);
		SetButton(OPTIMIZE_BOOLTYPE.OPTIMIZE_BOOL_GAUGETYPE, OptionManager.Instance.m_kCurOption.m_bGaugeType);
	}
	
	public override void Draw(Material mat)
	{	
		float scale = TextureMgr.Instance.SCALE;
		float fTitleMarginY = -20;
		float fBtnMarginY = -10;
		float fTextMarginY = 0;
		Vector2 btnBgSize = Vector2.one;
		
		//draw bg
		TextureMgr.Instance.DrawInfo(mBGTex, mRect.x + mRect.width * .5f + 0 * scale, mRect.y + mRect.height * .5f + -30 * scale, TextureMgr.AlignOPT.CENTER_MID);
		
		// Row strips start 20 units above each row line, toggle backdrops 10 units above, labels
		// on the line; with scale 1, row 2 gives a strip at mRect.y + 112, a backdrop at + 122, a
		// button margin of 123 and a label at + 132.
		TextureMgr.Instance.DrawInfo(mBGTex2, new Vector2(mRect.x + 8 * scale, mRect.y + (fTitleMarginY + m_fBtnOffsetY * 0) * scale), btnBgSize, Color.white, TextureMgr.AlignOPT.LEFT_TOP);
		TextureMgr.Instance.DrawInfo(mBGTex2, new Vector2(mRect.x + 8 * scale, mRect.y + (fTitleMarginY + m_fBtnOffsetY * 1) * scale), btnBgSize, Color.white, TextureMgr.AlignOPT.LEFT_TOP);
		TextureMgr.Instance.DrawInfo(mBGTex2, new Vector2(mRect.x + 8 * scale, mRect.y + (fTitleMarginY + m_fBtnOffsetY * 2) * scale), btnBgSize, Color.white, TextureMgr.AlignOPT.LEFT_TOP);
		TextureMgr.Instance.DrawInfo(mBGTex2, new Vector2(mRect.x + 8 * scale, mRect.y + (fTitleMarginY + m_fBtnOffsetY * 3) * scale), btnBgSize, Color.white, TextureMgr.AlignOPT.LEFT_TOP);
		
		// The toggle backdrop starts 2 units left of the Off buttons' x margin.
		TextureMgr.Instance.DrawInfo(mBGTex3, mRect.x +(-2 + m_fBtnMarginOffX) * scale, mRect.y + (fBtnMarginY + m_fBtnOffsetY * 0) * scale, TextureMgr.AlignOPT.LEFT_TOP);
		TextureMgr.Instance.DrawInfo(mBGTex3, mRect.x +(-2 + m_fBtnMarginOffX) * scale, mRect.y + (fBtnMarginY + m_fBtnOffsetY * 1) * scale, TextureMgr.AlignOPT.LEFT_TOP);
		TextureMgr.Instance.DrawInfo(mBGTex3, mRect.x +(-2 + m_fBtnMarginOffX) * scale, mRect.y + (fBtnMarginY + m_fBtnOffsetY * 2) * scale, TextureMgr.AlignOPT.LEFT_TOP);
		TextureMgr.Instance.DrawInfo(mBGTex3, mRect.x +(-2 + m_fBtnMarginOffX) * scale, mRect.y + (fBtnMarginY + m_fBtnOffsetY * 3) * scale, TextureMgr.AlignOPT.LEFT_TOP);		
		
		//draw string
		TextureMgr.Instance.DrawFont("font30", mRect.x + 46 * scale, mRect.y + (fTextMarginY + m_fBtnOffsetY * 0) * scale, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1413"),Color.white, TextureMgr.AlignOPT.LEFT_TOP, 0, 0.8f, true, -1, true, false, eLANGUAGE_CODE.LANGUAGE_ENGLISH);
		TextureMgr.Instance.DrawFont("font30", mRect.x + 46 * scale, mRect.y + (fTextMarginY + m_fBtnOffsetY * 1) * scale, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1414"),Color.white, TextureMgr.AlignOPT.LEFT_TOP, 0, 0.8f, true, -1, true, false, eLANGUAGE_CODE.LANGUAGE_ENGLISH);
		TextureMgr.Instance.DrawFont("font30", mRect.x + 46 * scale, mRect.y + (fTextMarginY + m_fBtnOffsetY * 2) * scale, Singleton<LocalizedMgr>.Instance.GetLocalText("Ball_Guide_Option", true),Color.white, TextureMgr.AlignOPT.LEFT_TOP, 0, 0.8f, true, -1, true, false, eLANGUAGE_CODE.LANGUAGE_ENGLISH);
		TextureMgr.Instance.DrawFont("font30", mRect.x + 46 * scale, mRect.y + (fTextMarginY + m_fBtnOffsetY * 3) * scale, Singleton<LocalizedMgr>.Instance.GetLocalText("Bar_Gauge_Option", true),Color.white, TextureMgr.AlignOPT.LEFT_TOP, 0, 0.8f, true, -1, true, false, eLANGUAGE_CODE.LANGUAGE_ENGLISH);
		
		// Called last, so whatever the base draws appears over these backgrounds and labels.
		base.Draw(mat);
	}
	
	/// <summary>
	/// Disables the button that matches bOn and enables the other: bOn true leaves the On button
	/// disabled and the Off button clickable. A type outside the four rows changes nothing.
	/// </summary>
	public void SetButton(OPTIMIZE_BOOLTYPE eType, bool bOn)
	{
		if(eType == OPTIMIZE_BOOLTYPE.OPTIMIZE_BOOL_PERFECTSHOTEFFECT)
		{
			mBoolOnBtn[0].Enable=!bOn;
			mBoolOffBtn[0].Enable=bOn;
		}
		else if(eType == OPTIMIZE_BOOLTYPE.OPTIMIZE_BOOL_PERFECTSHOTTEXT)
		{
			mBoolOnBtn[1].Enable=!bOn;
			mBoolOffBtn[1].Enable=bOn;
		}
		else if(eType == OPTIMIZE_BOOLTYPE.OPTIMIZE_BOOL_SHOTGUIDE)
		{
			mBoolOnBtn[2].Enable=!bOn;
			mBoolOffBtn[2].Enable=bOn;
		}
		else if(eType == OPTIMIZE_BOOLTYPE.OPTIMIZE_BOOL_GAUGETYPE)
		{
			mBoolOnBtn[3].Enable=!bOn;
			mBoolOffBtn[3].Enable=bOn;
		}
	}
	
	/// <summary>
	/// bOn is the clicked button's own bOnButton, so clicking an Off half stores false. Each branch
	/// writes the option, saves, refreshes the pair through SetButton and logs the stored value;
	/// any other type does nothing.
	/// </summary>
	public void OnClickOption(OPTIMIZE_BOOLTYPE eType, bool bOn)
	{
		if(eType == OPTIMIZE_BOOLTYPE.OPTIMIZE_BOOL_PERFECTSHOTEFFECT)
		{
			OptionManager.Instance.m_kCurOption.m_bPerfectShotEffect = bOn;
			OptionManager.Instance.Save();
			SetButton(OPTIMIZE_BOOLTYPE.OPTIMIZE_BOOL_PERFECTSHOTEFFECT, bOn);
			LogManager.Instance.Log("PerfectShot Effect : " + OptionManager.Instance.m_kCurOption.m_bPerfectShotEffect);	
		}
		else if(eType == OPTIMIZE_BOOLTYPE.OPTIMIZE_BOOL_PERFECTSHOTTEXT)
		{
			OptionManager.Instance.m_kCurOption.m_bPerfectShotText = bOn;
			OptionManager.Instance.Save();
			SetButton(OPTIMIZE_BOOLTYPE.OPTIMIZE_BOOL_PERFECTSHOTTEXT, bOn);
			LogManager.Instance.Log("PerfectShot Text : " + OptionManager.Instance.m_kCurOption.m_bPerfectShotText);	
		}
		else if(eType == OPTIMIZE_BOOLTYPE.OPTIMIZE_BOOL_SHOTGUIDE)
		{
			OptionManager.Instance.m_kCurOption.m_bShotGuide = bOn;
			OptionManager.Instance.Save();
			SetButton(OPTIMIZE_BOOLTYPE.OPTIMIZE_BOOL_SHOTGUIDE, bOn);
			LogManager.Instance.Log("m_bShotGuide Text : " + OptionManager.Instance.m_kCurOption.m_bShotGuide);
		}
		else if(eType == OPTIMIZE_BOOLTYPE.OPTIMIZE_BOOL_GAUGETYPE)
		{
			OptionManager.Instance.m_kCurOption.m_bGaugeType = bOn;
			OptionManager.Instance.Save();
			SetButton(OPTIMIZE_BOOLTYPE.OPTIMIZE_BOOL_GAUGETYPE, bOn);
			LogManager.Instance.Log("m_bGaugeType Text : " + OptionManager.Instance.m_kCurOption.m_bGaugeType);
		}
	}	
}

/// <summary>
/// One half of a toggle pair: it remembers its row and whether it is the On half, and reports
/// clicks to the parent panel.
/// </summary>
public class UI_OptimizeBoolBtn : UI_GameInfoBtn
{
	private UI_OptionGameOptimizePanel.OPTIMIZE_BOOLTYPE m_eOptimizeType;
	private bool m_bOnButton = true;
	
	private bool m_bUseButton = true;
	
	public UI_OptimizeBoolBtn(GuiControl parent, string text, float marginx, float marginy, UI_OptionGameOptimizePanel.OPTIMIZE_BOOLTYPE eOptimizeType, bool bOnButton, bool bUseButton)
	: base(parent, "ios_btn_setting_toggle_off", "ios_btn_setting_toggle_off", text,
			"font30", Color.black, Color.white, TextureMgr.AlignOPT.LEFT_TOP, 
			marginx, marginy, ConstEHeader.EHTYPE.BTN_COMMON_ALERT_YES, 0.733333337f)
	{
		m_bOnButton = bOnButton;
		m_bUseButton = bUseButton;
		m_eOptimizeType = eOptimizeType;
		
		// Normal and pressed images are both the toggle-off texture; this one gets the toggle-on
		// texture when bUseButton is true, matching SetButton's rule that the current choice is
		// the disabled button.
		mDisableImageName = TaiManager.Instance.GetInfo(bUseButton ? "ios_btn_setting_toggle_on" : "ios_btn_setting_toggle_off");
		
		OriginalInfo mControlRt = TextureMgr.AdjRect(parent.ControlRt, TextureMgr.AlignOPT.LEFT_TOP, marginx, marginy, (float)mTexInfo.Width, (float)mTexInfo.Height);
		Init(parent, mControlRt);
	}
	
	public override void ClickAction()
	{
		// The parent has to be a UI_OptionGameOptimizePanel; for any other parent the as-cast
		// gives null and the call throws.
		if(m_bUseButton)
		{
			UI_OptionGameOptimizePanel testPy = mParentControl as UI_OptionGameOptimizePanel;
			testPy.OnClickOption(m_eOptimizeType, m_bOnButton);
		}
	}
	
	protected override Color GetTextColor()
	{
		Color test = new Color(mTextColor.r,mTextColor.g,mTextColor.b,mTextColor.a);
		
		// Enabled buttons, the choices not in effect, and unusable buttons get half alpha, so the
		// current choice reads at full strength; the pressed colour applies only while the mouse
		// is down on a usable button.
		if(mEnable == true || !m_bUseButton)
			test.a = 0.5f;
		
		return mMouseDown == true && m_bUseButton ? mTextDownColor :test;	
	}
}
