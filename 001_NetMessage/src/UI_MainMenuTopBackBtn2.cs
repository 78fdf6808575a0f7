using UnityEngine;

/// <summary>A top menu's back button placed marginx units in from the left (a sub page's back).</summary>
public class UI_MainMenuTopBackBtn2 : UI_MainMenuTopBtn
{
    public UI_MainMenuTopBackBtn2(GuiControl parent, string textKey, ConstEHeader.EHTYPE eType, float marginx)
        : base(parent, "ios_icon_back_normal", "ios_icon_back_click", textKey, TextureMgr.AlignOPT.LEFT_TOP, marginx, 0, eType)
    {
    }
}
