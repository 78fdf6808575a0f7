/*
 * Cancel button for a network status popup, labelled with the localized text for args. A click
 * raises an event carrying the raw args key, then destroys the parent popup.
 */
using UnityEngine;
using gs;

public class UI_NetworkStatusPopupCancelButton : Gui2ImgTextBtn
{
    private string mArgs;

    public UI_NetworkStatusPopupCancelButton(GuiControl parent, string args, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
        : base(parent, "ios_btn_popup_02_normal", "ios_btn_popup_02_click", Singleton<LocalizedMgr>.Instance.GetLocalText(args),
			"font30", Color.black, alignOpt, marginx, marginy, ConstEHeader.EHTYPE.UI_NetworkStatus, 0.8f, false)
	{
        mArgs = args;
	}

    public override void ClickAction()
    {
        RunEvent(this, mArgs);
        Parent.Destroy();
    }
}
