/// <summary>
/// Arrow button that moves the waiting room list to the previous page. Each frame it disables
/// itself while CNetwork reports RefreshHold, so no page can be requested during a hold. A click
/// calls PrevPage only when the parent control is the waiting room border.
/// </summary>
public class UI_FriendlyMatchRemake_WaitingRoom_PrevPageBtn : Gui2ImgBtn
{
	public UI_FriendlyMatchRemake_WaitingRoom_PrevPageBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
		: base(parent, "ios_btn_tap_arrow_01_off", "ios_btn_tap_arrow_01_on", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.UI_FRIENDLYMATCH_WAITOPENTYPE, 1f)
	{
		mDisableImageName = TaiManager.Instance.GetInfo("ios_btn_tap_arrow_01_off");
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
			uI_FriendlyMatchRemake_WaitingRoomBoarder.PrevPage();
		}
	}
}
