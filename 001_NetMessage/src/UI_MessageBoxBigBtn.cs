using UnityEngine;

/// <summary>
/// Wide message box button; a click sends its event and reports "clicked" to its box.
/// </summary>
public class UI_MessageBoxBigBtn : Gui2ImgTextBtn
{
    public UI_MessageBoxBigBtn(GuiControl parent, string btnText, string fontName, Color color, TextureMgr.AlignOPT alignOpt,
        float marginx, float marginy, ConstEHeader.EHTYPE eType, float fTextScale = 1.0f)
        : base(parent, "ios_btn_popup_05_normal", "ios_btn_popup_05_click", btnText, fontName, color, alignOpt, marginx, marginy, eType, fTextScale)
    {
    }

    public override void ClickAction()
    {
        base.ClickAction();
        RunEvent(this, "clicked");
    }
}
