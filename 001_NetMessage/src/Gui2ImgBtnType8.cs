using UnityEngine;

/// <summary>
/// Same as Type7 but with the storage-info artwork.
/// </summary>
public class Gui2ImgBtnType8 : Gui2ImgTextBtn
{

    /// <summary>
    /// “õĶóĮ®Ūö“¹øššÆÜŹ±Ąųø ImgBtn°ú °°Įŗ ĪČ “Ā“Šćż,¹ÅÆŚæÉßó¾Ć¼Ę°õ²ę“Ā.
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
    public Gui2ImgBtnType8(GuiControl parent, TextureMgr.AlignOPT alignOpt, string btnText, string fontName,
                            Color color, Color downColor, float marginx, float marginy, ConstEHeader.EHTYPE eType, float fTextScale = 1.0f)
        : base(parent, "ios_btn_locker_info_normal", "ios_btn_locker_info_click", btnText, fontName, color, downColor,
            alignOpt, marginx, marginy, eType, fTextScale, false, 0.0f, 2.0f)
    {
        // Runs after the base constructor, so it replaces any disabled image the base assigned.
        // TaiManager.Instance must already be available when the button is built.
        mDisableImageName = TaiManager.Instance.GetInfo("ios_btn_locker_info_non");
    }
}
