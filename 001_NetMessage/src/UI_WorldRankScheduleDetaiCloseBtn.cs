/*
 * A close button that, when placed inside a world rank schedule detail control, destroys that
 * control's schedule background parent before running the base click action.
 */
using UnityEngine;
using gs;

public class UI_WorldRankScheduleDetaiCloseBtn : Gui2ImgBtn
{
    public UI_WorldRankScheduleDetaiCloseBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
        : base(parent, "ios_btn_popup_close_normal", "ios_btn_popup_close_click", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.CUSTOM_CONTROLSTART, 1.0f)
    {
    }

    public override void ClickAction()
    {
        // Both casts use as, so if the parent or grandparent is any other type, nothing is
        // destroyed and only the base action runs.
        UI_WorldRankScheduleDetail pSchedule = mParentControl as UI_WorldRankScheduleDetail;
        if( pSchedule != null )
        {
            UI_WorldRankScheduleDetailBG pSBG = pSchedule.Parent as UI_WorldRankScheduleDetailBG;
            if (pSBG != null)
            {
                pSBG.Destroy(false);
            }
        }
        base.ClickAction();
    }
}
