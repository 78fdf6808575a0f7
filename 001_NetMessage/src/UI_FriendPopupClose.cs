/// <summary>
/// Friend popup close button: a click destroys the popup's root control and the user-search text
/// field, each only if present, and skips the base click handling.
/// </summary>
public class UI_FriendPopupClose : Gui2ImgBtn
{
    public UI_FriendPopupClose(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
        : base(parent, "ios_btn_popup_close_normal", "ios_btn_popup_close_click", alignOpt, marginx, marginy, ConstEHeader.EHTYPE._EH_FRIEND_POPUP_MESSAGE_OVERRAP_MOVE, 1f)
    {
    }

    public override void ClickAction()
    {
        if (Singleton<FriendUIManager>.Instance.RootControl != null)
        {
            Singleton<FriendUIManager>.Instance.RootControl.Destroy();
        }
        if (Singleton<FriendManager>.Instance.UserFindControl != null)
        {
            Singleton<FriendManager>.Instance.UserFindControl.Destory();
        }
    }
}
