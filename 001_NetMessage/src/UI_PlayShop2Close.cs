/*
 * Close button of the play shop. It removes itself, closes the background border through
 * PlayShopUIManager, and resets RoomManager.
 */
using gs;
using UnityEngine;

public class UI_PlayShop2Close : Gui2ImgBtn
{
	public UI_PlayShop2Close(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy) : base(parent, "ios_btn_popup_close_normal", "ios_btn_popup_close_click", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.EM_BTN_COMMON_1, 1f)
	{
	}

	public override void ClickAction()
	{
		Destroy(false);
		if (Singleton<PlayShopUIManager>.Instance._mBGControl != null)
		{
			Singleton<PlayShopUIManager>.Instance._mBGControl.CloseBoarder();
			// The reference is cleared so that a second close does not reach the old background.
			Singleton<PlayShopUIManager>.Instance._mBGControl = null;
		}
		Singleton<RoomManager>.Instance.Reset();
	}
}
