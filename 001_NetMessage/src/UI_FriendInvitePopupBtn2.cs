/*
 * Invite button for a hub friend, with a disabled image chosen by friend type. At construction it
 * reloads the stored invite-allowed time into the hub data and starts disabled while that time
 * lies ahead. A click acts only when enabled and only if a scene object named Hub2 exists. It then
 * disables this button and the given background row, hands the invite to HUB2 and sets the
 * sent-invite flag.
 */
using System;
using UnityEngine;

public class UI_FriendInvitePopupBtn2 : Gui2ImgBtn
{
    private string _strName;

    private FriendHubData _mHubData;

    private Gui2ImgBtn _bg;

    public UI_FriendInvitePopupBtn2(GuiControl parent, string imgName, string downImage, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, FriendHubData hubData, Gui2ImgBtn bg)
        : base(parent, imgName, downImage, alignOpt, marginx, marginy, ConstEHeader.EHTYPE._EH_FRIEND_POPUP_MESSAGE_OVERRAP_MOVE, 1f)
    {
        _mHubData = hubData;
        _bg = bg;
        if (_mHubData != null)
        {
            _strName = _mHubData.strUserNick;
        }
        string imageName;
        if (hubData.eFriendType == FriendHubData.TYPE_FRIEND.FRIEND_TYPE_DEFAULT)
        {
            imageName = "ios_btn_friendinvite_hub_non";
        }
        else if (hubData.eFriendType == FriendHubData.TYPE_FRIEND.FRIEND_TYPE_FACEBOOK)
        {
            imageName = "ios_btn_friendinvite_facebook_non";
        }
        else
        {
            imageName = "ios_btn_friendinvite_non";
        }
        mDisableImageName = TaiManager.Instance.GetInfo(imageName);
        // Writes tInvitePossibleTime on the shared hub data, so other controls holding the same
        // object see the reloaded value.
        _mHubData.tInvitePossibleTime = Singleton<FriendManager>.Instance.LoadHubFriendInviteTime(_mHubData);
        TimeSpan remainTime = Singleton<TimeManager>.Instance.GetRemainTime(_mHubData.tInvitePossibleTime);
        if (0 < remainTime.Ticks)
        {
            mEnable = false;
        }
    }

    public override void ClickAction()
    {
        if (mEnable)
        {
            base.ClickAction();
            Singleton<LogManager>.Instance.LogUnity("Invite");
            GameObject gameObject = GameObject.Find("Hub2");
            if (!(null == gameObject))
            {
                // Disabled before the request goes out, so a second click cannot start another
                // invite.
                mEnable = false;
                if (_bg != null)
                {
                    _bg.Enable = false;
                }
                HUB2.RequestFriendInvite(_mHubData, this);
                Singleton<CommunityMgr>.Instance.SendInviteMsg = true;
            }
        }
    }
}
