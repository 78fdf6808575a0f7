/*
 * Two stacked side tab buttons for the gift shop. Clicking one marks it selected and the other
 * normal, then forwards a STARBtn or GPBtn event up the control chain with this control as sender,
 * which the shop panel turns into a category change.
 */
using UnityEngine;

public class UI_GiftShopSideBtn : GuiControl
{
	private UI_SideTabBtn mBtn1;
	private UI_SideTabBtn mBtn2;

	public enum TAB_BUTTON
	{
		TAB_BUTTON_STAR,
		TAB_BUTTON_GP
	}

	public UI_GiftShopSideBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
	{
		TexInfo info = TaiManager.Instance.GetInfo("ios_img_post_inapp_tapbg");
		float margin = 0f;
		// The height leaves room for two tab backgrounds; with margin at zero it is exactly twice
		// the texture height.
		OriginalInfo refInfo = TextureMgr.AdjRect(parent, alignOpt, marginx, marginy, info.Width, ((float)info.Height + margin) * 2.0f);

		Init(parent, refInfo);

		mBtn1 = new UI_SideTabBtn(this, "ios_btn_inapp_star_normal_post", "ios_btn_inapp_star_click", 0f, 0f, 
		                               TextureMgr.AlignOPT.LEFT_TOP, Singleton<LocalizedMgr>.Instance.GetLocalText("strkey_STAR", true));

		mBtn2 = new UI_SideTabBtn(this, "ios_btn_inapp_gp_normal_post", "ios_btn_inapp_gp_click", 0f, 120, 
		                               TextureMgr.AlignOPT.LEFT_TOP, Singleton<LocalizedMgr>.Instance.GetLocalText("strkey_GP", true));

		SetState(TAB_BUTTON.TAB_BUTTON_STAR);
	}
	/// <summary>
	/// Exactly one of the two tabs ends up selected for either enum value.
	/// </summary>
	public void SetState(TAB_BUTTON btn)
	{
		switch (btn)
		{
			case TAB_BUTTON.TAB_BUTTON_STAR:
				mBtn1.SetBtnState(TAB_STATE.TAB_STATE_SELECTED);
				mBtn2.SetBtnState(TAB_STATE.TAB_STATE_NORMAL);
				break;
			case TAB_BUTTON.TAB_BUTTON_GP:
				mBtn1.SetBtnState(TAB_STATE.TAB_STATE_NORMAL);
				mBtn2.SetBtnState(TAB_STATE.TAB_STATE_SELECTED);
				break;
		}
	}
	/// <summary>
	/// Events from any sender other than the two tabs are not passed on.
	/// </summary>
	protected override void RunEvent(GuiControl sender, string args)
	{
		if (sender == mBtn1)
		{
			SetState(TAB_BUTTON.TAB_BUTTON_STAR);
			base.RunEvent(this, "STARBtn");
		}
		else if (sender == mBtn2)
		{
			SetState(TAB_BUTTON.TAB_BUTTON_GP);
			base.RunEvent(this, "GPBtn");
		}
	}
}
