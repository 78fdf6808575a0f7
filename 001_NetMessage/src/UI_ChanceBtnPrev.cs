using UnityEngine;

/// <summary>Left arrow of the chance board: one menu depth back.</summary>
public class UI_ChanceBtnPrev : Gui2ImgBtn
{
    public UI_ChanceBtnPrev(GuiControl parent, int marginx, int marginy, TextureMgr.AlignOPT alignOpt)
        : base(parent, "ios_btn_gotcha_prev_normal", "ios_btn_gotcha_prev_click", alignOpt, marginx, marginy)
    {
    }

    public override void ClickAction()
    {
        Singleton<ChanceMgr>.Instance.PrevDepth();
        base.ClickAction();
    }
}
