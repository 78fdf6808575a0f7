/*
 * Button inside the entry popup that opens the reward-table overlay for the manager's current
 * competition. With no current competition a click only runs the base action. Its normal and
 * clicked images are the same texture.
 */
using UnityEngine;

public class UI_EventMatchEntryRewardTableBtn : Gui2ImgBtn
{
    #region Constructor & OnDestroy
    public UI_EventMatchEntryRewardTableBtn(GuiControl parent,
        TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
        : base(parent, "ios_eventmatch_enter_box_02", "ios_eventmatch_enter_box_02",
        alignOpt, marginx, marginy, ConstEHeader.EHTYPE.EH_EVENT_MATCH_LOADING_PAGE)
    {
    }
    #endregion

    #region Override Method
    // Click Action
    public override void ClickAction()
    {
        if (Singleton<EventMatchManager>.Instance.CurrentCompetition != null)
            new UI_EventMatchRewardTableBG();

        base.ClickAction();
    }
    #endregion
}
