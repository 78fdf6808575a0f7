/// <summary>
/// Row delete button: a click runs the base click handling, then opens a delete-confirmation box
/// for the stored friend in FRIEND state, without keeping a reference to the box.
/// </summary>
public class UI_DeleteFriendBtn2 : Gui2ImgBtn
{
    private FriendData _data;

    public UI_DeleteFriendBtn2(GuiControl parent, string imgName, string downImage, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, FriendData data)
        : base(parent, imgName, downImage, alignOpt, marginx, marginy, ConstEHeader.EHTYPE._EH_FRIEND_POPUP_MESSAGE_OVERRAP_MOVE, 1f)
    {
        _data = data;
    }

    public override void ClickAction()
    {
        base.ClickAction();
        new UI_DeleteFriendConfirmMsgBox(_data, FriendManager.eFriendState.FRIEND);
    }
}
