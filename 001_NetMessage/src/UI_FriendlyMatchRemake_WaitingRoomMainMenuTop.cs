/*
 * Builds the friendly-match waiting room's top bar by adding a back button and the tab button set
 * as child controls of this bar.
 */
using UnityEngine;

public class UI_FriendlyMatchRemake_WaitingRoomMainMenuTop : UI_MenuTop
{
	public UI_FriendlyMatchRemake_WaitingRoomMainMenuTop(GuiControl parent, UI_FriendlyMatchRemake_WaitingRoomMainMenuTopBtnSet.eTap p_tap)
		: base(parent)
	{
		new UI_MainMenuTopBackBtn(this, "SOURCECODE_234", ConstEHeader.EHTYPE.UI_FINDCOURSE_CLOSEBTN);
		new UI_FriendlyMatchRemake_WaitingRoomMainMenuTopBtnSet(this, UI_FriendlyMatchRemake_WaitingRoomMainMenuTopBtnSet.eTap.MAX);
	}
}
