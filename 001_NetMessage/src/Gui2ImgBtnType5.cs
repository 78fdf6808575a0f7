/*
 * Fixes Gui2ImgTextBtn's normal and pressed images to the fifth popup pair; the text is not
 * perfectly centred, has no x shift and is shifted 2 design units along y.
 */
using UnityEngine;

/// <summary>
/// Preset of Gui2ImgTextBtn with the fifth popup button artwork.
/// </summary>
public class Gui2ImgBtnType5 : Gui2ImgTextBtn
{
    public Gui2ImgBtnType5(GuiControl parent, TextureMgr.AlignOPT alignOpt, string btnText, string fontName,
                            Color color, Color downColor, float marginx, float marginy, ConstEHeader.EHTYPE eType, float fTextScale = 1.0f)
        : base(parent, "ios_btn_popup_05_normal", "ios_btn_popup_05_click", btnText, fontName, color, downColor,
            alignOpt, marginx, marginy, eType, fTextScale, false, 0.0f, 2.0f)
    {
    }
}
