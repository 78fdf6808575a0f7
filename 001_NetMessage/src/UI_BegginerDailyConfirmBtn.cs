using UnityEngine;

/// <summary>
/// The confirm button of the beginner and comeback bonus popup: closes it.
/// </summary>
public class UI_BegginerDailyConfirmBtn : Gui2ImgTextBtn
{
    public UI_BegginerDailyConfirmBtn(GuiControl parent, string imgName, string downImage, string btnText, string fontName, Color color, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
        : base(parent, imgName, downImage, btnText, fontName, color, alignOpt, marginx, marginy, ConstEHeader.EHTYPE.GUI_EVENT_NONE)
    {
    }

    public override void ClickAction()
    {
        base.ClickAction();
        Singleton<DailyManager>.Instance.Destroy(false);
    }
}
