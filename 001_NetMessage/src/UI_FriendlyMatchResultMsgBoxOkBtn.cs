using UnityEngine;

using NetMessage;


public class UI_FriendlyMatchResultMsgBoxOkBtn : Gui2ImgBtn2
{
	/// <summary>
	/// Shared close button for both result popups. Its label is localized and it uses the font30
	/// size.
	/// </summary>
	public UI_FriendlyMatchResultMsgBoxOkBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy ) : base( parent, "ios_btn_popup_01_normal", "ios_btn_popup_01_click", alignOpt, marginx, marginy, "OK", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_792",false), Color.black, 1f, "font30")
	{}

	/// <summary>
	/// Clicking only calls Destroy(false) on mParentControl; no message is sent.
	/// </summary>
	public override void ClickAction()
	{			
		mParentControl.Destroy(false);
	}
		
}
