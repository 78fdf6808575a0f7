/*
 * Builds one row of a friend popup's three-line scroll list with nickname, country flag and
 * profile picture. The FriendData constructor adds an add, accept or delete button according to
 * the popup type. The FriendHubData constructor, in invite popups, adds an invite button and makes
 * the whole row a second invite target. Draw refreshes the flag, fits the picture into a 64-pixel
 * box and shows grade and level only in recommend popups. Sending an invite from the row or from
 * its button disables both.
 */
using System;
using UnityEngine;

public class UI_FriendPopupThreeLineScrollBG : Gui2ImgBtn
{
    private string _strNick;

    private TexInfo _texNation;

    private TexInfo _texDefault;

    private TexInfo _texProfile;

    /// <summary>
    /// Picture fetched through HUB2; the frame and picture are drawn only when it is not null.
    /// </summary>
    private TexInfo _texProfileHub;

    private int _nGrade;

    private int _nLevel;

    /// <summary>
    /// Only one of _friendData and _friendHubData is set, by whichever constructor ran; Draw checks
    /// them in this order.
    /// </summary>
    private FriendData _friendData;

    private FriendHubData _friendHubData;

    private FriendHubData.TYPE_FRIEND _friendType;

    private UI_FriendInvitePopupBtn2 _friendInvitePupopBtn;

    public const float MAX_SCALE = 5f;

    public const float MIN_SCALE = 0f;

    public UI_FriendPopupThreeLineScrollBG(GuiControl parent, FriendData data, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
        : base(parent, "ios_img_friend_invitelistbg", "ios_img_friend_invitelistbg", alignOpt, marginx, marginy, ConstEHeader.EHTYPE._EH_FRIEND_POPUP_MESSAGE_OVERRAP_MOVE, 1f)
    {
        _friendData = data;
        _strNick = data.strUserNick;
        _texNation = TaiManager.Instance.GetCountryFlag(data.strNatinalCode);
        _texDefault = TaiManager.Instance.GetInfo("ios_img_myinfo_photo");
        _texProfile = TaiManager.Instance.GetInfo("ios_img_myinfo_profile_photoW");
        // Only the uid is passed here, while the hub constructor also passes strFBuid and the
        // friend type.
        _texProfileHub = HUB2.GetUserInfoFromWWW(data.uid);
        _nGrade = (int)data.eGrade;
        _nLevel = data.nUserLevel;
        if (Singleton<FriendUIManager>.Instance.PopupType == FriendUIManager.eFRIEND_POPUP_TYPE.RECOMMEND)
        {
            // Each child button is placed at 101, -20 from this row's left middle.
            new UI_FriendAddPopupAddBtn2(this, TextureMgr.AlignOPT.LEFT_MID, 101f, -20f, _strNick);
        }
        else if (Singleton<FriendUIManager>.Instance.PopupType == FriendUIManager.eFRIEND_POPUP_TYPE.RECV_REQUEST)
        {
            new UI_RecvRequestFriendBtn2(this, TextureMgr.AlignOPT.LEFT_MID, 101f, -20f, data);
        }
        else if (Singleton<FriendUIManager>.Instance.PopupType == FriendUIManager.eFRIEND_POPUP_TYPE.DELETE_LIST)
        {
            // Friends that GetHUBFriend also finds get the hub-styled delete images; all others
            // get the room-list delete images.
            FriendHubData hUBFriend = Singleton<FriendManager>.Instance.GetHUBFriend(data.uid);
            if (hUBFriend != null)
            {
                new UI_DeleteFriendBtn2(this, "ios_btn_friendinvite_hub_del_normal", "ios_btn_friendinvite_hub_del_click", TextureMgr.AlignOPT.LEFT_MID, 101f, -20f, data);
            }
            else
            {
                new UI_DeleteFriendBtn2(this, "ios_btn_game_roomlist_del_normal", "ios_btn_game_roomlist_del_click", TextureMgr.AlignOPT.LEFT_MID, 101f, -20f, data);
            }
        }
    }

    public UI_FriendPopupThreeLineScrollBG(GuiControl parent, FriendHubData data, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
        : base(parent, "ios_img_friend_invitelistbg", "ios_img_friend_invitelistbg", alignOpt, marginx, marginy, ConstEHeader.EHTYPE._EH_FRIEND_POPUP_MESSAGE_OVERRAP_MOVE, 1f)
    {
        _friendHubData = data;
        _strNick = data.strUserNick;
        _texNation = TaiManager.Instance.GetCountryFlag(data.strNatinalCode);
        _texDefault = TaiManager.Instance.GetInfo("ios_img_myinfo_photo");
        _texProfile = TaiManager.Instance.GetInfo("ios_img_myinfo_profile_photoW");
        _texProfileHub = HUB2.GetUserInfoFromWWW(data.uid, data.strFBuid, data.eFriendType);
        _friendType = data.eFriendType;
        string imageName;
        string downImage;
        if (data.eFriendType == FriendHubData.TYPE_FRIEND.FRIEND_TYPE_DEFAULT)
        {
            imageName = "ios_btn_friendinvite_hub_normal";
            downImage = "ios_btn_friendinvite_hub_click";
        }
        else if (data.eFriendType == FriendHubData.TYPE_FRIEND.FRIEND_TYPE_FACEBOOK)
        {
            imageName = "ios_btn_friendinvite_facebook_normal";
            downImage = "ios_btn_friendinvite_facebook_click";
        }
        else
        {
            imageName = "ios_btn_friendinvite_normal";
            downImage = "ios_btn_friendinvite_click";
        }
        // Outside invite popups no invite button is made, and ClickAction does nothing after the
        // base handling.
        if (Singleton<FriendUIManager>.Instance.PopupType == FriendUIManager.eFRIEND_POPUP_TYPE.INVITE)
        {
            _friendInvitePupopBtn = new UI_FriendInvitePopupBtn2(this, imageName, downImage, TextureMgr.AlignOPT.CENTER_MID, 45f, -20f, data, this);
            // Reloads the time the invite button has just loaded; while that time lies ahead, the
            // row also starts disabled.
            data.tInvitePossibleTime = Singleton<FriendManager>.Instance.LoadHubFriendInviteTime(data);
            TimeSpan remainTime = Singleton<TimeManager>.Instance.GetRemainTime(data.tInvitePossibleTime);
            if (0 < remainTime.Ticks)
            {
                mEnable = false;
            }
        }
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);
        float sCALE = TextureMgr.Instance.SCALE;
        if (_friendData != null)
        {
            // The flag is fetched again on every Draw.
            _texNation = TaiManager.Instance.GetCountryFlag(_friendData.strNatinalCode);
        }
        else if (_friendHubData != null)
        {
            _texNation = TaiManager.Instance.GetCountryFlag(_friendHubData.strNatinalCode);
        }
        TextureMgr.Instance.DrawFont("font20", mRect.x + 30f * sCALE, mRect.y + 96f * sCALE, _strNick, Color.white, TextureMgr.AlignOPT.LEFT_MID);
        if (_texProfileHub != null)
        {
            // The frame is drawn first at 0.65 size on the same corner, so the picture is drawn
            // over it.
            TextureMgr.Instance.DrawInfo(_texProfile, new Vector2(mRect.x + 22f * sCALE, mRect.y + 12f * sCALE), new Vector2(0.65f, 0.65f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
            // Each axis scales the picture to 64 pixels and is clamped to 0..5, the same bounds as
            // MIN_SCALE and MAX_SCALE. A 128x32 picture gives 0.5 and 2. A 10-pixel side would
            // need 6.4 and gets 5. A zero side gives infinity, which also becomes 5.
            float num = 64f / (float)_texProfileHub.Width;
            float num2 = 64f / (float)_texProfileHub.Height;
            if (num >= 5f)
            {
                num = 5f;
            }
            else if (num <= 0f)
            {
                num = 0f;
            }
            if (num2 >= 5f)
            {
                num2 = 5f;
            }
            else if (num2 <= 0f)
            {
                num2 = 0f;
            }
            TextureMgr.Instance.DrawInfo(_texProfileHub, new Vector2(mRect.x + 22f * sCALE, mRect.y + 12f * sCALE), new Vector2(num, num2), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
        }
        if (Singleton<FriendUIManager>.Instance.PopupType == FriendUIManager.eFRIEND_POPUP_TYPE.RECOMMEND)
        {
            TextureMgr.Instance.DrawGradeAndLevel(mRect.x + 8f * sCALE, mRect.y + 54f * sCALE, _nGrade, _nLevel);
        }
    }

    public override void ClickAction()
    {
        // A disabled row ignores clicks, skipping even the base click handling.
        if (!mEnable)
        {
            return;
        }
        base.ClickAction();
        if (Singleton<FriendUIManager>.Instance.PopupType == FriendUIManager.eFRIEND_POPUP_TYPE.INVITE)
        {
            Singleton<LogManager>.Instance.LogUnity("Invite");
            // Without a scene object named Hub2 the click stops here, and the row stays enabled.
            GameObject gameObject = GameObject.Find("Hub2");
            if (null == gameObject)
            {
                return;
            }
            mEnable = false;
            if (_friendInvitePupopBtn != null)
            {
                _friendInvitePupopBtn.Enable = false;
            }
            HUB2.RequestFriendInvite(_friendHubData, this);
            // Besides handing the invite to HUB2, the row also sends GAME_REQ_FRIENDS_INVITE_INFO,
            // which the invite button's click does not.
            Singleton<CNetwork>.Instance.GAME_REQ_FRIENDS_INVITE_INFO();
            Singleton<CommunityMgr>.Instance.SendInviteMsg = true;
        }
    }
}
