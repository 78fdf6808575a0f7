/*
 * Enter button on a private room's tile that shows the room's entry fee and, when clicked,
 * requests entry by room index and channel. The constructor looks the room up again through the
 * manager and fetches the admission data for its game type. It disables the button if the player's
 * balance cannot cover the fee. Draw rechecks affordability each frame, but only for text colours.
 * CheckEnter and GetStrFeetype follow the same rules as the tile's own copies.
 */
using gs;
using NetMessage;
using UnityEngine;

public class UI_FriendlyMatchRemake_WaitingRoom_RoomInfoEnterBtn : Gui2ImgBtn
{
    /// <summary>
    /// Room index and channel stored for the entry request on click.
    /// </summary>
    int m_RoomIdx;
    int m_ChannelIdx;
    FriendlyMatchRemake_Admission m_eFeeData;
    TexInfo m_ImgFeeType;

    public UI_FriendlyMatchRemake_WaitingRoom_RoomInfoEnterBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, int roomidx, int channel)
        : base(parent, "ios_btn_locker_hide_normal_01", "ios_btn_locker_hide_click_01", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.ehFriendlyMatchWaitingRoomBoarder)
    {
        m_RoomIdx = roomidx;
        m_ChannelIdx = channel;

        mDisableImageName = TaiManager.Instance.GetInfo("ios_btn_locker_hide_non_01");

        // The room is looked up by index and channel rather than passed in, so a room missing from
        // the manager's list yields null.
        FriendlyMatchRemake_RoomInfo roomInfo = Singleton<FriendlyMatchRemakeMgr>.Instance.GetRoomInfo(roomidx, channel);

        // For a missing room, a message box shows the index and the constructor returns.
        // m_eFeeData stays null and Enable is untouched.
        if (roomInfo == null)
        {
            CUtil.Instance.CreateMessageBoxOK("Room is not Existed!! : RoomIndex = " + roomidx.ToString(), ConstEHeader.EHTYPE.ehFriendlyMatchWaitingRoomBoarder, null);
            return;
        }

        m_eFeeData = Singleton<FriendlyMatchRemakeMgr>.Instance.GetAdmission(roomInfo.GameType);

        // Without admission data m_ImgFeeType stays null, and Draw never shows a fee row.
        if (m_eFeeData != null)
        {
            m_ImgFeeType = TaiManager.Instance.GetInfo(GetStrFeetype());
        }

        // Enable is decided only here; Update never rechecks the balance, so the button keeps its
        // state while it exists.
        if (m_eFeeData != null && !CheckEnter())
        {
            this.Enable = false;
        }
        else
        {
            this.Enable = true;
        }
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);

        // Mirrors the tile's bPayEnable: no fee row in gallery mode, without fee data, or when the fee is 0 or less.
        bool FeeAmount = Singleton<FriendlyMatchRemakeMgr>.Instance.GallerySwitch || m_eFeeData == null || m_eFeeData.FeeAmount <= 0;

        //입장
        TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y + (!FeeAmount ? ValueTester.GetValue(20, -14) * SCALE : 0f), Singleton<LocalizedMgr>.Instance.GetLocalText("Buddy_Match_33"), Color.black, TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f);
        
        // A fee row moves the label by ValueTester.GetValue(20, -14) to make room. When CheckEnter
        // fails, 'Fee' turns white and the amount SmoothRed; when it passes, 'Fee' is DarkRed and
        // the amount white.
        if(!FeeAmount)
        {
            //재화 종류
            TextureMgr.Instance.DrawInfo(m_ImgFeeType, new Vector2(mRect.center.x + ValueTester.GetValue(10, 37) * SCALE, mRect.center.y + ValueTester.GetValue(11,15) * SCALE), Vector2.one, Color.white, TextureMgr.AlignOPT.CENTER_MID);
            //텍스트 'Fee'
            TextureMgr.Instance.DrawFont("font20", mRect.center.x + ValueTester.GetValue(12,-13) * SCALE, mRect.center.y + ValueTester.GetValue(11, 17) * SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("Buddy_Match_38"), CheckEnter() ? gs.gsColor.DarkRed : Color.white, TextureMgr.AlignOPT.RIGHT_MID, 0, 0.83f);
            //비용
            TextureMgr.Instance.DrawFont("font20", mRect.center.x + ValueTester.GetValue(13, 51) * SCALE, mRect.center.y + ValueTester.GetValue(11, 17) * SCALE, m_eFeeData.FeeAmount.ToString(), CheckEnter() ? Color.white : gs.gsColor.SmoothRed, TextureMgr.AlignOPT.CENTER_MID, 0, 1.1f);
        }
    }

    /// <summary>
    /// Same rules as the tile's CheckEnter. It is reached only with m_eFeeData set, from the
    /// constructor's guarded call or from Draw when a fee row is shown.
    /// </summary>
    public bool CheckEnter()
    {
        if (Singleton<FriendlyMatchRemakeMgr>.Instance.GallerySwitch)
        {
            return true;
        }

        if (m_eFeeData.FeeType == gs.FRIENDLY_MATCH_REMAKE_FEE_TYPE.FEE_TYPE_STAR && Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidStar < m_eFeeData.FeeAmount)
        {
            return false;
        }
        else if (m_eFeeData.FeeType == gs.FRIENDLY_MATCH_REMAKE_FEE_TYPE.FEE_TYPE_GP && Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidGpMoney < m_eFeeData.FeeAmount)
        {
            return false;
        }
        else if (m_eFeeData.FeeType == gs.FRIENDLY_MATCH_REMAKE_FEE_TYPE.FEE_TYPE_HEART && Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.drink < m_eFeeData.FeeAmount)
        {
            return false;
        }
        else if (m_eFeeData.FeeType == gs.FRIENDLY_MATCH_REMAKE_FEE_TYPE.FEE_TYPE_CHIP && Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.coin < m_eFeeData.FeeAmount)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Same icon-name mapping as on the tile; called only after m_eFeeData has been set.
    /// </summary>
    public string GetStrFeetype()
    {
        switch (m_eFeeData.FeeType)
        {
            case gs.FRIENDLY_MATCH_REMAKE_FEE_TYPE.FEE_TYPE_STAR:
                return "ios_friend_game_set_enter_03";
            case gs.FRIENDLY_MATCH_REMAKE_FEE_TYPE.FEE_TYPE_GP:
                return "ios_friend_game_set_enter_02";
            case gs.FRIENDLY_MATCH_REMAKE_FEE_TYPE.FEE_TYPE_HEART:
                return "ios_friend_game_set_enter_01";
            case gs.FRIENDLY_MATCH_REMAKE_FEE_TYPE.FEE_TYPE_ITEM:
                return "";
            case gs.FRIENDLY_MATCH_REMAKE_FEE_TYPE.FEE_TYPE_CHIP:
                return "";
        }
        return "ios_friend_game_set_enter_03";
    }

    /// <summary>
    /// This only forwards to base; the enabled state is not refreshed each frame.
    /// </summary>
    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);
    }

    public override void ClickAction()
    {
        base.ClickAction();
        // The private room is knocked at (or observed, with the gallery switch on).
        Singleton<FriendlyMatchRemakeMgr>.Instance.RequestEnterRoom(m_RoomIdx, m_ChannelIdx);
    }
}
