/*
 * Shows a modal popup of hall-of-fame conditions. It dims the whole screen, draws the background
 * and title, and holds five condition circles in two rows plus a close button and a reward button.
 * The buttons report the event strings "Close" and "Reward" to RunEvent. Close destroys the popup,
 * and Reward opens a reward view on the GUI canvas. Releasing the back key or gamepad button 0
 * also closes it.
 */
using UnityEngine;

public class UI_HallOfFameMainConditionPopup : GuiControl
{
	private TexInfo mBGImg;

	private Color m_TitleColor = new Color(0.8156863f, 0.9098039f, 0.30588236f);

	private string m_Title = string.Empty;

	private float m_XPos1;

	private float m_XPos2;

	private float m_YLine1;

	private float m_YLine2;

	public UI_HallOfFameMainConditionPopup(GuiControl parent)
	{
		this.mBGImg = TaiManager.Instance.GetInfo("ios_fame_mission_popup_bg");
		OriginalInfo aInfo = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.CENTER_MID, 0f, 0f, (float)this.mBGImg.Width, (float)this.mBGImg.Height);
		this.Init(parent, aInfo);
		// ResetUI runs after Init, so the children built there are positioned against this
		// control.
		this.ResetUI();
	}

	/// <summary>
	/// Each call builds a new set of child controls and removes none of the existing ones.
	/// </summary>
	public void ResetUI()
	{
		this.m_Title = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2110", false);
		this.m_XPos1 = 0f;
		this.m_XPos2 = 0f;
		// The top row at y -115 holds two circles at x -110 and +110, and the bottom row at y 95
		// holds three at x -220, 0 and +220, all relative to the center.
		this.m_YLine1 = -115f;
		this.m_YLine2 = 95f;
		new UI_HallOfFameMainConditionCircle(this, this.m_XPos1 - 110f, this.m_YLine1, NetMessage.eHOLE_OF_FAME.MAXSCORE);
		new UI_HallOfFameMainConditionCircle(this, this.m_XPos1 + 110f, this.m_YLine1, NetMessage.eHOLE_OF_FAME.EVENT);
		new UI_HallOfFameMainConditionCircle(this, this.m_XPos2 - 220f, this.m_YLine2, NetMessage.eHOLE_OF_FAME.ALBATROSS);
		new UI_HallOfFameMainConditionCircle(this, this.m_XPos2, this.m_YLine2, NetMessage.eHOLE_OF_FAME.GP);
		new UI_HallOfFameMainConditionCircle(this, this.m_XPos2 + 220f, this.m_YLine2, NetMessage.eHOLE_OF_FAME.PERFECT);
		// The last string argument is the event name that RunEvent matches.
		new UI_TextBtn(this, "ios_btn_popup_close_03", "ios_btn_popup_close_03_click", string.Empty, "Close", TextureMgr.AlignOPT.RIGHT_TOP, -7f, 0f, false, 1f);
		new UI_TextBtn(this, "ios_img_popup_btn_normal", "ios_img_popup_btn_click", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2111", false), "Reward", TextureMgr.AlignOPT.CENTER_BOT, 0f, 37f, false, 1f);
	}

	public override void Draw(Material mat)
	{
		// A 30 percent black overlay covers the full screen before the background is drawn.
		TextureMgr.Instance.DrawSolidRect(new Rect(0f, 0f, (float)Screen.width, (float)Screen.height), new Color(0f, 0f, 0f, 0.3f));
		TextureMgr.Instance.DrawInfo(this.mBGImg, new Vector2(this.mRect.center.x, this.mRect.center.y), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
		TextureMgr.Instance.DrawFont("font20", this.mRect.center.x, this.mRect.y + 55f * GuiControl.SCALE, this.m_Title, this.m_TitleColor, TextureMgr.AlignOPT.CENTER_MID, 0, 0.92f, true, -1, true, false, NetMessage.eLANGUAGE_CODE._11);
		base.Draw(mat);
	}

	protected override void RunEvent(GuiControl sender, string args)
	{
		if (args == "Close")
		{
			this.Destroy(false);
		}
		else if (args == "Reward")
		{
			// The reward view is parented to the canvas rather than to this popup.
			new UI_HallOfFameMainRewardView(GuiManager.Instance.Canvas);
		}
		// The base handler still runs after Close has destroyed the control.
		base.RunEvent(sender, args);
	}

	public override bool IsContains(Vector2 pos)
	{
		// Returning true for every position means touches anywhere land on this popup.
		return true;
	}

	public override bool OnKeyEvent(KeyEvent e)
	{
		// Both release events close the popup; every other key returns false so it can be handled
		// elsewhere.
		if (e.keyType == KeyEventType.BackKey_Up || e.keyType == KeyEventType.GamepadButton0_Up)
		{
			this.Destroy(false);
			return true;
		}
		return false;
	}
}
