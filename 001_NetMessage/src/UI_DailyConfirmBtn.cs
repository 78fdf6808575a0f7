using UnityEngine;

/// <summary>
/// The confirm button of the daily bonus popup: closes it and offers the day's bonus goods.
/// </summary>
public class UI_DailyConfirmBtn : Gui2ImgTextBtn
{
    public UI_DailyConfirmBtn(GuiControl parent, string imgName, string downImage, string btnText, string fontName, Color color, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
        : base(parent, imgName, downImage, btnText, fontName, color, alignOpt, marginx, marginy, ConstEHeader.EHTYPE.GUI_EVENT_NONE)
    {
    }

    public override void ClickAction()
    {
        base.ClickAction();
        Singleton<DailyManager>.Instance.Destroy(true);
    }
}
