using UnityEngine;

/// <summary>
/// Function item button with its own normal and pressed images (the stat add button); otherwise
/// the function item button.
/// </summary>
public class UI_FunctionItemBtn3 : UI_FunctionItemBtn
{
    public UI_FunctionItemBtn3(GuiControl parent, TextureMgr.AlignOPT alignOpt, string btnText, string fontName, Color color, Color downColor,
        float marginx, float marginy, ConstEHeader.EHTYPE eType, int nFuncButtonID, string sImg, string sDownImg, float fTextScale = 1.0f)
        : base(parent, alignOpt, btnText, fontName, color, downColor, marginx, marginy, eType, nFuncButtonID, sImg, sDownImg, fTextScale)
    {
    }
}
