/// <summary>
/// Old GUI: switches the received request rows between accepting and removing.
/// </summary>
public class UI_FriendTrashToggleBtn : Gui2ImgBtn
{
	public UI_FriendTrashToggleBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
		: base(parent, "ios_btn_friend_trash_normal", "ios_btn_friend_trash_click", alignOpt, marginx, marginy)
	{
	}

	protected override TexInfo GetImgName()
	{
		// The pressed image stays shown while removal mode is on, so the button reflects the
		// shared flag rather than the touch alone.
		return Singleton<FriendManager>.Instance.RemoveToggle ? mDownImageName : mImageName;
	}

	public override void ClickAction()
	{
		base.ClickAction();
		// Flips the manager-wide flag first, so RefreshData redraws the rows in the new mode.
		Singleton<FriendManager>.Instance.RemoveToggle = !Singleton<FriendManager>.Instance.RemoveToggle;
		Singleton<FriendManager>.Instance.RefreshData();
	}
}
