using UnityEngine;

/// <summary>A top menu's back button placed marginx units from the left (the reward board's way back to its mode).</summary>
public class UI_MainMenuTopBackBtn4 : UI_MainMenuTopBtn
{
    public UI_MainMenuTopBackBtn4(GuiControl parent, string textKey, ConstEHeader.EHTYPE eType, int marginx)
        : base(parent, "ios_icon_back_normal", "ios_icon_back_click", textKey, TextureMgr.AlignOPT.LEFT_TOP, marginx, 0, eType)
    {
    }
}
