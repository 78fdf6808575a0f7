/// <summary>
/// Add-friend button for a suggested user. A click runs the base handling, then logs, releases
/// focus of and destroys the user-search text field if one exists. It then sends a friend-add
/// request carrying the stored name.
/// </summary>
public class UI_FriendAddPopupAddBtn2 : Gui2ImgBtn
{
    private string _strName;

    public UI_FriendAddPopupAddBtn2(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, string strName)
        : base(parent, "ios_btn_friendinvite_normal", "ios_btn_friendinvite_click", alignOpt, marginx, marginy, ConstEHeader.EHTYPE._EH_FRIEND_POPUP_MESSAGE_OVERRAP_MOVE, 1f)
    {
        _strName = strName;
    }

    public override void ClickAction()
    {
        base.ClickAction();
        if (Singleton<FriendManager>.Instance.UserFindControl != null)
        {
            Singleton<LogManager>.Instance.Log("[dbg] UserFindControl FocusRelease #3");
            Singleton<FriendManager>.Instance.UserFindControl.FocusRelease();
            Singleton<FriendManager>.Instance.UserFindControl.Destory();
        }
        Singleton<CNetwork>.Instance.GAME_REQ_FRIEND_ADD(_strName);
    }
}
