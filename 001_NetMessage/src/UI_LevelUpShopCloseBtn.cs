/*
 * A close button that destroys its parent control when clicked, after the base button's click
 * handling runs.
 */
using UnityEngine;

public class UI_LevelUpShopCloseBtn : Gui2ImgBtn 
{
	public UI_LevelUpShopCloseBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy) 
		: base(parent, "ios_btn_popup_close_normal", "ios_btn_popup_close_click", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.LOBBY, 1f)
	{
	}

	public override void ClickAction ()
	{
		base.ClickAction ();
		mParentControl.Destroy(false);
	}
}
