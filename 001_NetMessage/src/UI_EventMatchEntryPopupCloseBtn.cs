/*
 * Close button of the entry popup. A click destroys the background when the parent chain is popup
 * then background, and only then runs the base click action, using the same teardown as the entry
 * button.
 */
using UnityEngine;

public class UI_EventMatchEntryPopupCloseBtn : Gui2ImgBtn
{
	#region Constructor & OnDestroy
	public UI_EventMatchEntryPopupCloseBtn(GuiControl parent,
	TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
	: base(parent,"ios_btn_popup_close_normal", "ios_btn_popup_close_click",
	alignOpt, marginx, marginy, ConstEHeader.EHTYPE.EH_EVENT_MATCH_LOADING_PAGE)
	{
	}
	#endregion

	#region Override Method
	// Click Action
	public override void ClickAction()
	{
		// Event 리젼의 사라짐을 보조함.
		UI_EventMatchEntryPopup tPopup = mParentControl as UI_EventMatchEntryPopup;
		if (null != tPopup)
		{
			UI_EventMatchEntryPopupBG parentPopupBG =
				tPopup.Parent as UI_EventMatchEntryPopupBG;

			if (null != parentPopupBG)
				parentPopupBG.Destroy();
		}

		base.ClickAction();
	}
	#endregion
}
