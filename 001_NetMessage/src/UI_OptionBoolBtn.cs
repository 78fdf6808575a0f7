using UnityEngine;

/// <summary>
/// One half of an on/off pair of the option panel (music, effect sound, push). The half that
/// matches the setting is disabled, which shows it as chosen; clicking the other changes the
/// setting.
/// </summary>
public class UI_OptionBoolBtn : UI_GameInfoBtn
{
	private UI_OptionGameOptionPanel.OPTION_BOOLTYPE m_eOptionType;
	private bool m_bOnButton = true;

	public UI_OptionBoolBtn(GuiControl parent, string text, float marginx, float marginy, UI_OptionGameOptionPanel.OPTION_BOOLTYPE eOptionType, bool bOnButton)
	: base(parent, "ios_btn_setting_toggle_off", "ios_btn_setting_toggle_off", text,
			"font30", Color.black, Color.white, TextureMgr.AlignOPT.LEFT_TOP,
			marginx, marginy, ConstEHeader.EHTYPE.BTN_COMMON_ALERT_YES, 0.733333337f)
	{
		m_bOnButton = bOnButton;
		m_eOptionType = eOptionType;

		mDisableImageName = TaiManager.Instance.GetInfo("ios_btn_setting_toggle_on");

		OriginalInfo mControlRt = TextureMgr.AdjRect(parent.ControlRt, TextureMgr.AlignOPT.LEFT_TOP, marginx, marginy, (float)mTexInfo.Width, (float)mTexInfo.Height);
		Init(parent, mControlRt);
	}

	public override void ClickAction()
	{
		UI_OptionGameOptionPanel panel = mParentControl as UI_OptionGameOptionPanel;
		panel.OnClickOption(m_eOptionType, m_bOnButton);
	}

	protected override Color GetTextColor()
	{
		Color color = new Color(mTextColor.r, mTextColor.g, mTextColor.b, mTextColor.a);
		// only the chosen half is drawn at full alpha
		if (mEnable == true)
			color.a = 0.5f;
		return mMouseDown == true ? mTextDownColor : color;
	}
}
