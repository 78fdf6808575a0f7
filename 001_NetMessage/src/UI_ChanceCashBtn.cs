using UnityEngine;

/// <summary>The coin button beside the chance board's coin count: it opens the in-app shop's star page.</summary>
public class UI_ChanceCashBtn : Gui2ImgBtn
{
    public UI_ChanceCashBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, int marginx, int marginy)
        : base(parent, "ios_btn_plus_normal", "ios_btn_plus_click", alignOpt, marginx, marginy)
    {
    }

    public override void ClickAction()
    {
        base.ClickAction();
        Singleton<InAppManager>.Instance.InAppOpen(InAppData.eCategory.CATEGORY_CLUB);
    }
}
