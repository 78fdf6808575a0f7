using UnityEngine;

/// <summary>
/// The list button of the daily bonus popup: offers to buy the missing days while that is open,
/// else tells how the bonus works.
/// </summary>
public class UI_DailyHelpBtn : Gui2ImgBtn
{
    public UI_DailyHelpBtn(GuiControl parent, string imgName, string downImage, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
        : base(parent, imgName, downImage, alignOpt, marginx, marginy)
    {
    }

    public override void ClickAction()
    {
        base.ClickAction();

        if (Singleton<DailyManager>.Instance.IsEnableEventDailyBuy())
        {
            UIManager.Instance.CreateBuyItem<UIDailyBuyBox>(new GoodsBase());
        }
        else
        {
            CUtil.Instance.CreateMessageBoxOK(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_891"), ConstEHeader.EHTYPE.UI_S_BASIC, null);
        }
    }
}
