using UnityEngine;

/// <summary>
/// Message box button: a click sends its event to the scene and reports "clicked" to its box,
/// which closes a UI_MessageBox.
/// </summary>
public class UI_MessageBoxSmallBtn : Gui2ImgTextBtn
{
    public UI_MessageBoxSmallBtn(GuiControl parent, string btnText, string fontName, Color color, TextureMgr.AlignOPT alignOpt,
        float marginx, float marginy, ConstEHeader.EHTYPE eType)
        : base(parent, "ios_btn_popup_01_normal", "ios_btn_popup_01_click", btnText, fontName, color, alignOpt, marginx, marginy, eType)
    {
    }

    public override void ClickAction()
    {
        base.ClickAction();
        RunEvent(this, "clicked");
    }
}
