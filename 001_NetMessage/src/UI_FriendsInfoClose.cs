/*
 * Close button for the friend info popup; a click destroys its parent control without running the
 * base click handling.
 */
using UnityEngine;

public class UI_FriendsInfoClose : Gui2ImgBtn
{
	public UI_FriendsInfoClose(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
		: base(parent, "ios_btn_popup_close_normal", "ios_btn_popup_close_click", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.UI_FRIENDS_INFOPOPUP, 1f)
	{
	}

	public override void ClickAction()
	{
		Parent.Destroy();
	}
}
