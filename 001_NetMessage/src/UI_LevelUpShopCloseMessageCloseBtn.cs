/*
 * Close button for the confirmation box: a click destroys only the parent box and, unlike the OK
 * button, leaves the level-up shop alone.
 */
using UnityEngine;

public class UI_LevelUpShopCloseMessageCloseBtn : Gui2ImgBtn 
{
	public UI_LevelUpShopCloseMessageCloseBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy) 
		: base(parent, "ios_btn_popup_close_normal", "ios_btn_popup_close_click", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.LOBBY, 1f)
	{
	}
	
	public override void ClickAction ()
	{
		base.ClickAction ();
		mParentControl.Destroy(false);
	}
}
