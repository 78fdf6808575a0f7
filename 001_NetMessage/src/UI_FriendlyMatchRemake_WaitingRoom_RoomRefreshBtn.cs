/*
 * Button that reloads the waiting room list by calling ResetPage on the open waiting room border.
 * It is disabled while CNetwork reports RefreshHold. Unlike the paging buttons, it sets Enable
 * before base.Update runs, so the base sees this frame's state.
 */
using UnityEngine;

public class UI_FriendlyMatchRemake_WaitingRoom_RoomRefreshBtn : Gui2ImgBtn
{
	public UI_FriendlyMatchRemake_WaitingRoom_RoomRefreshBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
		: base(parent, "ios_friend_enter_bottom_re_on", "ios_friend_enter_bottom_re_click", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.UI_FRIENDLYMATCH_WAITOPENTYPE, 1f)
	{
		mDisableImageName = TaiManager.Instance.GetInfo("ios_friend_enter_bottom_re_off");
	}

	public override void Update(int timeElapsed)
	{
		if (Singleton<CNetwork>.Instance.RefreshHold)
		{
			Enable = false;
		}
		else
		{
			Enable = true;
		}
		base.Update(timeElapsed);
	}

	public override void Draw(Material mat)
	{
		base.Draw(mat);
	}

	public override void ClickAction()
	{
		base.ClickAction();
		if (null != UI_FriendlyMatchRemake_WaitingRoomBoarder.Instance)
		{
			UI_FriendlyMatchRemake_WaitingRoomBoarder.Instance.ResetPage();
		}
	}
}
