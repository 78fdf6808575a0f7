/*
 * Button that draws a localized label from the given key, looked up on every Draw, with a down
 * arrow beneath it. A click asks the parent scroll list to add more invite entries.
 */
using UnityEngine;

public class UI_FriendMore2 : Gui2ImgBtn
{
    private TexInfo _texDownArrow;

    private string _localTextKey;

    public UI_FriendMore2(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, string localTextKey)
        : base(parent, "ios_btn_chance_infolist_normal", "ios_btn_chance_infolist_click", alignOpt, marginx, marginy, ConstEHeader.EHTYPE._EH_FRIEND_POPUP_MESSAGE_OVERRAP_MOVE, 1f)
    {
        _texDownArrow = TaiManager.Instance.GetInfo("ios_img_main_ranking_friendaddlist_arrow");
        _localTextKey = localTextKey;
    }

    public override void Draw(Material mat)
    {
        float sCALE = TextureMgr.Instance.SCALE;
        base.Draw(mat);
        TextureMgr.Instance.DrawFont("font30", mRect.x + mRect.width / 2f, mRect.y + mRect.height / 2f, Singleton<LocalizedMgr>.Instance.GetLocalText(_localTextKey), Color.white, TextureMgr.AlignOPT.CENTER_MID);
        // The arrow is placed 71 scaled pixels below the button's top and aligned by its top
        // center, e.g. 142 pixels at SCALE 2.
        TextureMgr.Instance.DrawInfo(_texDownArrow, new Vector2(mRect.x + mRect.width / 2f, mRect.y + 71f * sCALE), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.CENTER_TOP);
    }

    public override void ClickAction()
    {
        base.ClickAction();
        // Acts only when the parent is a UI_FriendPopThreeLineScroll and the popup type is INVITE;
        // otherwise the click does nothing beyond the base handling.
        UI_FriendPopThreeLineScroll uI_FriendPopThreeLineScroll = mParentControl as UI_FriendPopThreeLineScroll;
        if (uI_FriendPopThreeLineScroll != null && Singleton<FriendUIManager>.Instance.PopupType == FriendUIManager.eFRIEND_POPUP_TYPE.INVITE)
        {
            uI_FriendPopThreeLineScroll.AddInviteFriendsInfo();
        }
    }
}
