using UnityEngine;

/// <summary>A top menu's button to the locker: it sends its event like the other top menu buttons.</summary>
public class UI_MainMenuTopLockerBtn : UI_MainMenuTopBtn
{
    public UI_MainMenuTopLockerBtn(GuiControl parent, string imgName, string downImage, string name, TextureMgr.AlignOPT alignOpt,
        float marginx, float marginy, ConstEHeader.EHTYPE eType)
        : base(parent, imgName, downImage, name, alignOpt, marginx, marginy, eType)
    {
    }
}
