/// <summary>
/// Remove-friend button for the friend info popup. A click only opens a removal confirmation box
/// for the friend's uid and skips the base click handling.
/// </summary>
public class UI_FriendsRemoveButton : Gui2ImgBtn
{
	private FriendData mData;

	public UI_FriendsRemoveButton(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, FriendData data)
		: base(parent, "friend_info_btn_add_delnormal", "friend_info_btn_add_delclick", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.UI_FRIENDS_INFOPOPUP, 1f)
	{
		mData = data;
	}

	public override void ClickAction()
	{
		new UI_FriendRemoveConfirmMsgBox(mData.uid, FriendManager.eFriendState.FRIEND);
	}
}
