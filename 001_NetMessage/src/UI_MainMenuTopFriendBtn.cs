using UnityEngine;

/// <summary>A top menu's button to the friends; with no event of its own given it opens the friend screen (EH_FRIEND).</summary>
public class UI_MainMenuTopFriendBtn : UI_MainMenuTopBtn
{
    public UI_MainMenuTopFriendBtn(GuiControl parent, string name, TextureMgr.AlignOPT alignOpt,
        float marginx, float marginy, ConstEHeader.EHTYPE eType)
        : base(parent, "ios_icon_friendadd_normal", "ios_icon_friendadd_click", name, alignOpt, marginx, marginy, eType == ConstEHeader.EHTYPE.EH_UNKNOWN ? ConstEHeader.EHTYPE.EH_FRIEND : eType)
    {
    }
}
