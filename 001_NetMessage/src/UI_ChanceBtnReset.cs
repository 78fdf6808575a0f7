using UnityEngine;

/// <summary>Right button of the chance board: back to the first menu depth (the box kinds).</summary>
public class UI_ChanceBtnReset : Gui2ImgBtn
{
    public UI_ChanceBtnReset(GuiControl parent, int marginx, int marginy, TextureMgr.AlignOPT alignOpt)
        : base(parent, "ios_btn_gotcha_reset_normal", "ios_btn_gotcha_reset_click", alignOpt, marginx, marginy)
    {
    }

    public override void ClickAction()
    {
        Singleton<ChanceMgr>.Instance.SetFirstDepth();
        base.ClickAction();
    }
}
