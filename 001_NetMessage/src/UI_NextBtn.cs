using UnityEngine;

/// <summary>
/// "Next" button of the result and level-up pages: a click sends its event to the scene and then
/// hands its argument ("Reward", "Score", "LevelUpNext", "ExitLevelupWindow" ...) up the parent
/// chain, where the page that owns the flow switches on it.
/// </summary>
public class UI_NextBtn : Gui2ImgBtn
{
    protected string mArgs;

    public UI_NextBtn(GuiControl parent, string imgName, string downImage, TextureMgr.AlignOPT alignOpt, float marginx, float marginy,
        ConstEHeader.EHTYPE eType, string args)
        : base(parent, imgName, downImage, alignOpt, marginx, marginy, eType)
    {
        mArgs = args;
    }

    public override void ClickAction()
    {
        base.ClickAction();
        RunEvent(this, mArgs);
    }
}
