using UnityEngine;

/// <summary>
/// Close button of a draw result: the result closes (ChanceShopDataManager.ResultClose) and the
/// shop's box list takes the input again. It waits while the draw's particle effect plays.
/// </summary>
public class UI_Chance2ResultClose : Gui2ImgBtn
{
    private string m_strBtn;

    public UI_Chance2ResultClose(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
        : base(parent, "ios_btn_popup_close_03", "ios_btn_popup_close_03_click", alignOpt, marginx, marginy)
    {
        m_strBtn = string.Empty;
    }

    public override void ClickAction()
    {
        if (Singleton<ChanceMgr2>.Instance.IsDropProcessing())
        {
            return;
        }
        Singleton<ChanceShopDataManager>.Instance.m_nFeverDiffPoint = 0.0f;
        Singleton<ChanceShopDataManager>.Instance.ResultClose();
        Singleton<ChanceShopDataManager>.Instance.BackToChanceMenu(true);
        base.ClickAction();
    }
}
