/// <summary>
/// Add-friend button for the friend info popup. On click it first removes the FriendManager's
/// user-search control, if one exists, by releasing its focus and destroying it. It then restores
/// the user through DeletedFriendMgr when their uid is listed there, or otherwise sends a
/// friend-add request by nickname over the network.
/// </summary>
public class UI_FriendAddPopupAddBtn3 : Gui2ImgBtn
{
	private FriendData mData;

	public UI_FriendAddPopupAddBtn3(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, FriendData data)
		: base(parent, "friend_info_btn_add_normal", "friend_info_btn_add_click", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.UI_FRIENDS_INFOPOPUP, 1f)
	{
		mData = data;
	}

	public override void ClickAction()
	{
		base.ClickAction();
		if (Singleton<FriendManager>.Instance.UserFindControl != null)
		{
			Singleton<LogManager>.Instance.Log("[dev] UserFindControl FocusRelease #3");
			Singleton<FriendManager>.Instance.UserFindControl.FocusRelease();
			Singleton<FriendManager>.Instance.UserFindControl.Destory();
		}
		if (Singleton<DeletedFriendMgr>.Instance.Contains(mData.uid))
		{
			Singleton<DeletedFriendMgr>.Instance.RestoreFriend(mData.uid);
		}
		else
		{
			Singleton<CNetwork>.Instance.GAME_REQ_FRIEND_ADD(mData.strUserNick);
		}
	}
}
