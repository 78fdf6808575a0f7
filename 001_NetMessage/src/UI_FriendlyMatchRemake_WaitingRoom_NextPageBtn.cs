/// <summary>
/// Arrow button that moves the waiting room list to the next page. Each frame it disables itself
/// while CNetwork reports RefreshHold, so no page can be requested during a hold. A click calls
/// NextPage only when the parent control is the waiting room border.
/// </summary>
public class UI_FriendlyMatchRemake_WaitingRoom_NextPageBtn : Gui2ImgBtn
{
	public UI_FriendlyMatchRemake_WaitingRoom_NextPageBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
		: base(parent, "ios_btn_tap_arrow_off", "ios_btn_tap_arrow_on", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.UI_FRIENDLYMATCH_WAITOPENTYPE, 1f)
	{
		mDisableImageName = TaiManager.Instance.GetInfo("ios_btn_tap_arrow_off");
	}

	public override void Update(int timeElapsed)
	{
		base.Update(timeElapsed);
		if (Singleton<CNetwork>.Instance.RefreshHold)
		{
			Enable = false;
		}
		else
		{
			Enable = true;
		}
	}

	public override void ClickAction()
	{
		base.ClickAction();
		UI_FriendlyMatchRemake_WaitingRoomBoarder uI_FriendlyMatchRemake_WaitingRoomBoarder = mParentControl as UI_FriendlyMatchRemake_WaitingRoomBoarder;
		if (uI_FriendlyMatchRemake_WaitingRoomBoarder != null)
		{
			uI_FriendlyMatchRemake_WaitingRoomBoarder.NextPage();
		}
	}
}
