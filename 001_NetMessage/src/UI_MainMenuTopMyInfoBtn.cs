using UnityEngine;

/// <summary>A top menu's button to the player's info; with no event of its own given it opens the info (EH_MOVE_MYINFO).</summary>
public class UI_MainMenuTopMyInfoBtn : UI_MainMenuTopBtn
{
    public UI_MainMenuTopMyInfoBtn(GuiControl parent, string imgName, string downImage, string name, TextureMgr.AlignOPT alignOpt,
        float marginx, float marginy, ConstEHeader.EHTYPE eType)
        : base(parent, imgName, downImage, name, alignOpt, marginx, marginy, eType == ConstEHeader.EHTYPE.EH_UNKNOWN ? ConstEHeader.EHTYPE.EH_MOVE_MYINFO : eType)
    {
    }
}
