/// <summary>
/// Opens the invite popup of the friendly room on the friend list.
/// </summary>
public class UI_FriendlyMatchFriendBoardBtn : Gui2ImgBtn
{
    public UI_FriendlyMatchFriendBoardBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
        : base(parent, "ios_btn_friend_invite_normal", "ios_btn_friend_invite_click", alignOpt, marginx, marginy)
    {
    }

    public override void ClickAction()
    {
        base.ClickAction();
        // An open invite popup is reused; a new one is pushed from its prefab path only when none
        // is found.
        UI_FriendlyMatch_PlayerAdd_Popup popup = UIManager.Instance.GetUIBase<UI_FriendlyMatch_PlayerAdd_Popup>();
        if (popup == null)
            popup = UIManager.Instance.Push<UI_FriendlyMatch_PlayerAdd_Popup>("Custom_Match/Friend_add_popup");
        // Push can yield null, hence the check; either way Init sets the popup to the friend
        // invite type.
        if (popup != null)
            popup.Init(UI_FriendlyMatchInviteBoard.FRIENDLYMATCH_INVITE_TYPE.FRIENDLYMATCH_INVITE_TYPE_FRIEND);
    }
}
