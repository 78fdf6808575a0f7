using UnityEngine;

/// <summary>
/// Preset that fixes the normal and pressed artwork to the popup-dialog images and forwards
/// everything else unchanged. Its trailing base arguments (false, 0.0f, 2.0f) match Type8.
/// </summary>
public class Gui2ImgBtnType7 : Gui2ImgTextBtn
{
    /// <summary>
    /// ±āĮø ImgBtn°ú °°Įŗ ĪČ “Ā“Šćż. ĒŲ¹ö Åøøø Ćß°”
    /// </summary>
    /// <param name="parent">ĒŖŅ  ×óĆ¼ ŗĪ¼ŗ»ēŹ®.</param>
    /// <param name="alignOpt">Ę÷Įö¼ĮŗÆ°ęæ”“ė“ė°Ś</param>
    /// <param name="btnText">ĒŲ¹ö “Ā “”½ŗĘ®</param>
    /// <param name="fontName">“Ā “”½ŗĘ®ĘųĘ®</param>
    /// <param name="color">“Ā “¹æ°Ī»»¦</param>
    /// <param name="downColor">“Ā Ūæ µæ¾ų½Ć³Ŗæ½“Ā»öæ°°”öČøČ øš½Ą</param>
    /// <param name="marginx">“ė²­ążŪĢ±ļÆ</param>
    /// <param name="marginy">“ė²­ąż­Ż¾ååÆ</param>
    /// <param name="fTextScale">“Ā “°»ęÆ±ė»ōŚ</param>
    public Gui2ImgBtnType7(GuiControl parent, TextureMgr.AlignOPT alignOpt,string btnText, string fontName,
                            Color color, Color downColor, float marginx, float marginy, ConstEHeader.EHTYPE eType, float fTextScale = 1.0f)
        : base(parent, "ios_btn_popup_01_normal", "ios_btn_popup_01_click", btnText, fontName, color, downColor,
            alignOpt, marginx, marginy, eType, fTextScale, false, 0.0f,2.0f)
    {
    }
    
}
