/// <summary>
/// Accept button for a received friend request, with its own disabled image. A click runs the base
/// handling, then logs, releases focus of and destroys the user-search field if present. It then
/// opens a request confirm box in RECV state.
/// </summary>
public class UI_RecvRequestFriendBtn2 : Gui2ImgBtn
{
    private FriendData _data;

    public UI_RecvRequestFriendBtn2(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, FriendData data)
        : base(parent, "ios_btn_friendreceive_normal", "ios_btn_friendreceive_click", alignOpt, marginx, marginy, ConstEHeader.EHTYPE._EH_FRIEND_POPUP_MESSAGE_OVERRAP_MOVE, 1f)
    {
        _data = data;
        mDisableImageName = TaiManager.Instance.GetInfo("ios_btn_friendreceive_non");
    }

    public override void ClickAction()
    {
        base.ClickAction();
        if (Singleton<FriendManager>.Instance.UserFindControl != null)
        {
            Singleton<LogManager>.Instance.Log("[dbg] UserFindControl FocusRelease #2");
            Singleton<FriendManager>.Instance.UserFindControl.FocusRelease();
            Singleton<FriendManager>.Instance.UserFindControl.Destory();
        }
        new UI_RequestFriendConfirmMsgBox(_data, FriendManager.eFriendState.RECV);
    }
}
