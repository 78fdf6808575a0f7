using UnityEngine;

/// <summary>
/// A button of the special shop's button grid (GuiScrollBtns); a click hands its args to the
/// parent's event.
/// </summary>
public class UI_ShopSpecialBtn : Gui2ImgBtn
{
    private string m_strArgs;

    public UI_ShopSpecialBtn(GuiControl parent, string imgName, string downImage, TextureMgr.AlignOPT alignOpt, float marginx, float marginy,
        ConstEHeader.EHTYPE eType, string args)
        : base(parent, imgName, downImage, alignOpt, marginx, marginy, eType)
    {
        m_strArgs = args;
    }

    public override void ClickAction()
    {
        base.ClickAction();
        RunEvent(this, m_strArgs);
    }
}
