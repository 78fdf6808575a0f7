using UnityEngine;

/// <summary>
/// The purchase notice button of the shops (shown for the countries that require it): a tap shows
/// the notice on cancelling and refunding purchases.
/// </summary>
public class UI_WarningButton : Gui2ImgBtn
{
    public UI_WarningButton(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float scale)
        : base(parent, "ios_btn_warning_normal", "ios_btn_warning_click", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.GUI_EVENT_NONE, scale)
    {
    }

    public override void ClickAction()
    {
        base.ClickAction();
        CUtil.Instance.CreateMessageBoxOK(Singleton<LocalizedMgr>.Instance.GetLocalText("strkey_Purchase_Warning"), ConstEHeader.EHTYPE.GUI_EVENT_NONE);
    }
}
