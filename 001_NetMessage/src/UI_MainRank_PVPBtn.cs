using UnityEngine;

/// <summary>
/// Tab of the ranking screen for the PVP ranking; the ranking screen keeps one tab pressed.
/// </summary>
public class UI_MainRank_PVPBtn : Gui2ImgTextBtn
{
    public UI_MainRank_PVPBtn(GuiControl parent, string textKey, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, ConstEHeader.EHTYPE eType)
        : base(parent, "ios_btn_tap_01_normal", "ios_btn_tap_01_click", Singleton<LocalizedMgr>.Instance.GetLocalText(textKey), "font20", Color.white, alignOpt, marginx, marginy, eType)
    {
    }
}
