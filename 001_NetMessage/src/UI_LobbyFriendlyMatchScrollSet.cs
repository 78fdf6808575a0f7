/*
 * Builds the friendly-match waiting room: a bordered panel holding two scroll columns of player
 * slots, a start button, room setting, gallery and invite buttons, and popup boards for the
 * gallery and invite lists. UI_LobbyFriendlyMatchScrollSet registers its AddUser, DelUser and
 * ChangeUser handlers with RealRoomManager. It turns each event into changes on a
 * FriendlyMatchBtnList, which owns slot order and column placement. The header buttons poll
 * RoomManager and TeamMatchManager on every Update to set visibility and enablement; several allow
 * their action only for the room master. Popup boards are full-screen layers that destroy
 * themselves on a close event raised by their button or the back key.
 */
using System;
using UnityEngine;
using NetMessage;

#region UI_LobbyFriendlyMatchScrollSet
/// <summary>
/// Two-column panel of player slots that turns room events into FriendlyMatchBtnList changes.
/// </summary>
public class UI_LobbyFriendlyMatchScrollSet : GuiControl
{
    /// <summary>
    /// Assigned by UI_FriendlyMatchFriendBorder after construction, not by this class.
    /// </summary>
    public static UI_LobbyFriendlyMatchScrollSet Instance = null;

    const int MAX_FRIEND_BTN_COUNT = 10;
    FriendlyMatchBtnList mLobbyFriendBtnList;

    UI_LobbyFriendlyMatchScroll mLobbyFriendlyMatchScrollLeft;
    UI_LobbyFriendlyMatchScroll mLobbyFriendlyMatchScrollRight;

    protected int mUserCount;

    /// <summary>
    /// Sizes itself to 900 by 455 within the parent and builds the columns and placeholders before
    /// registering the handlers, so any event arriving through them finds the button list already
    /// built.
    /// </summary>
    public UI_LobbyFriendlyMatchScrollSet(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
    {
        OriginalInfo orginalInfo = TextureMgr.AdjRect(parent, alignOpt, marginx, marginy, 900, 455);
        Init(parent, orginalInfo);

        InitScroll();
        Singleton<RealRoomManager>.Instance.Init(new tempFunc(AddUser), new tempFunc(DelUser), new tempFunc(ChangeUser));
    }

    public void InitScroll()
    {
        TexInfo texInfo = TaiManager.Instance.GetInfo("friendship_wait_hold_bar");
        // Left column at x 10, right at x 460; each is tall enough for five rows with 13 units of
        // spacing. Example: a 60-high bar gives (60 + 13) * 10 / 2 = 365.
        mLobbyFriendlyMatchScrollLeft = new UI_LobbyFriendlyMatchScroll(this, TextureMgr.AlignOPT.LEFT_TOP, 10f, 5f, texInfo.Width, (texInfo.Height + 13) * MAX_FRIEND_BTN_COUNT / 2, 13f);
        mLobbyFriendlyMatchScrollRight = new UI_LobbyFriendlyMatchScroll(this, TextureMgr.AlignOPT.LEFT_TOP, 460f, 5f, texInfo.Width, (texInfo.Height + 13) * MAX_FRIEND_BTN_COUNT / 2, 13);
        // The button list shares these two scrolls and moves its buttons between them.
        mLobbyFriendBtnList = new FriendlyMatchBtnList(mLobbyFriendlyMatchScrollLeft, mLobbyFriendlyMatchScrollRight);
        mLobbyFriendBtnList.Init();

    }

    /// <summary>
    /// Moves the user button keyed 0 from the left column to the right one; it returns when no user
    /// entry has key 0, and placeholders are never matched.
    /// </summary>
    public void ResetParent()
    {
        UI_LobbyFriendlyMatchBtn friendlyMatchBtn = mLobbyFriendBtnList.GetUserBtn(0);
        if (friendlyMatchBtn == null)
            return;
        mLobbyFriendlyMatchScrollLeft.DelChild(friendlyMatchBtn);
        friendlyMatchBtn.SetParent(mLobbyFriendlyMatchScrollRight);
    }    

    /// <summary>
    /// Repositions the current children of both columns without reparenting or sorting them.
    /// </summary>
    public void ResetPosition()
    {
        mLobbyFriendlyMatchScrollLeft.AlignChild();
        mLobbyFriendlyMatchScrollRight.AlignChild();
    }

    #region Test
    /// <summary>
    /// Starts at 1 and is incremented before use, so the first test user is Dummy2 with id 102.
    /// </summary>
    int dummyUserNum = 1;
    public void TestAddUser()
    {
        dummyUserNum++;

        NetMessage.JOIN_INFO tempUinfo = new NetMessage.JOIN_INFO();
        // The level passed below is the counter truncated to a byte.
        tempUinfo.uniqueId = (ushort)(100 + dummyUserNum);
        Singleton<LogManager>.Instance.Log("uniqueId : " + tempUinfo.uniqueId);

        AddUser("Dummy" + dummyUserNum, (byte)dummyUserNum, dummyUserNum, tempUinfo.uniqueId, dummyUserNum, string.Empty, tempUinfo);
    }

    public void TestDelUser(ushort n)
    {
        // Test path that mirrors DelUser with an explicit id.
        mLobbyFriendBtnList.DeleteUserBnt(n);
        mLobbyFriendBtnList.AlignChild();
    }
    #endregion

    #region UI_OnlineLobby_Func

    /// <summary>
    /// Rebuilds a player's button: it finds the button in either column by the uid in its JoinInfo,
    /// deletes it, and adds a fresh user-bar button built from that JoinInfo and the player's
    /// national code. Of the arguments only uniqueid is used. Returns early when RoomManager has no
    /// such player.
    /// </summary>
    public void ChangeUser(string name, byte level, int grade, ushort uniqueid, long hubid, string natinalcode, NetMessage.JOIN_INFO kInfo)
    {
        NetPlayerBase kPlayer = Singleton<RoomManager>.Instance.GetPlayerByUniqueId(uniqueid);
        if (kPlayer == null)
            return;

        UI_LobbyFriendlyMatchBtn pSelectedUser = null;
        string strBG = string.Empty;
        strBG = "friendship_wait_user_bar";

        bool change = false;
        // Left column first; the change flag lets a match here skip the right-column search.
        foreach (var control in mLobbyFriendlyMatchScrollLeft.GetAllChildren())
        {
            UI_LobbyFriendlyMatchBtn friendlyBtn = (control as UI_LobbyFriendlyMatchBtn);
            if (friendlyBtn == null)
                continue;

            if (friendlyBtn.JoinInfo.uniqueId == uniqueid)
            {
                // The old button is detached here, and DeleteUserBnt removes its FriendlyMatchBtnList
                // entry under the same uid.
                mLobbyFriendlyMatchScrollLeft.DelChild(control);
                mLobbyFriendBtnList.DeleteUserBnt(uniqueid);


                // Parented to the right column at creation, but AlignChild reparents by list
                // order; AddUserBtn appends, so the rebuilt button moves to the end of the user
                // list.
                pSelectedUser = new UI_LobbyFriendlyMatchBtn(mLobbyFriendlyMatchScrollRight, strBG, strBG, TextureMgr.AlignOPT.LEFT_TOP, 100, 100, ConstEHeader.EHTYPE.STX_ALPHA_FADEOUT, 0,
                    CUtilPlugin.Instance.MakeString(friendlyBtn.JoinInfo.loginId), friendlyBtn.JoinInfo.level, friendlyBtn.JoinInfo.grade, friendlyBtn.JoinInfo.uniqueId, friendlyBtn.JoinInfo.hubUniqueId, kPlayer.m_strNatinalCode, friendlyBtn.JoinInfo);

                // DeleteUserBnt above added a placeholder, which AddUserBtn now consumes.
                mLobbyFriendBtnList.AddUserBtn(kPlayer.UniqueID, pSelectedUser);
                mLobbyFriendBtnList.AlignChild();
                change = true;
                break;
            }
        }

        if (change)
            return;

        // Same steps for a button found in the right column.
        foreach (var control in mLobbyFriendlyMatchScrollRight.GetAllChildren())
        {
            UI_LobbyFriendlyMatchBtn friendlyBtn = (control as UI_LobbyFriendlyMatchBtn);
            if (friendlyBtn == null)
                continue;

            if (friendlyBtn.JoinInfo.uniqueId == uniqueid)
            {
                mLobbyFriendlyMatchScrollRight.DelChild(control);
                mLobbyFriendBtnList.DeleteUserBnt(uniqueid);


                // Parented to the left column at creation; AlignChild reassigns it by position.
                pSelectedUser = new UI_LobbyFriendlyMatchBtn(mLobbyFriendlyMatchScrollLeft, strBG, strBG, TextureMgr.AlignOPT.LEFT_TOP, 100, 100, ConstEHeader.EHTYPE.STX_ALPHA_FADEOUT, 0,
                    CUtilPlugin.Instance.MakeString(friendlyBtn.JoinInfo.loginId), friendlyBtn.JoinInfo.level, friendlyBtn.JoinInfo.grade, friendlyBtn.JoinInfo.uniqueId, friendlyBtn.JoinInfo.hubUniqueId, kPlayer.m_strNatinalCode, friendlyBtn.JoinInfo);

                mLobbyFriendBtnList.AddUserBtn(kPlayer.UniqueID, pSelectedUser);
                mLobbyFriendBtnList.AlignChild();
                break;
            }
        }


    }

    /// <summary>
    /// Creates a user-bar button and registers it under kInfo.uniqueId, not under the uniqueid
    /// argument. With fewer than five users the button starts in the left column, with five to nine
    /// users in the right column, and at ten users the method only logs an error. Example: the
    /// sixth user (nUserCnt 5) is created on the right.
    /// </summary>
    public  void AddUser(string name, byte level, int grade, ushort uniqueid, long hubid, string natinalcode, NetMessage.JOIN_INFO kInfo)
    {
        UI_LobbyFriendlyMatchBtn pSelectedUser = null;
        string strBG = string.Empty;
        strBG = "friendship_wait_user_bar";

        if (mLobbyFriendBtnList.nUserCnt < 5)
        {
            pSelectedUser = new UI_LobbyFriendlyMatchBtn(mLobbyFriendlyMatchScrollLeft, strBG, strBG, TextureMgr.AlignOPT.LEFT_TOP, 100, 100,
                ConstEHeader.EHTYPE.STX_ALPHA_FADEOUT, 0, name, level, grade, uniqueid,
                hubid, natinalcode, kInfo);
            // AlignChild then reparents every button by position, so the first parent only matters
            // until this call.
            mLobbyFriendBtnList.AddUserBtn(kInfo.uniqueId, pSelectedUser);
            mLobbyFriendBtnList.AlignChild();
        }
        else
        {
            if (mLobbyFriendBtnList.nUserCnt < MAX_FRIEND_BTN_COUNT)
            {
                pSelectedUser = new UI_LobbyFriendlyMatchBtn(mLobbyFriendlyMatchScrollRight, strBG, strBG, TextureMgr.AlignOPT.LEFT_TOP, 100, 100,
                    ConstEHeader.EHTYPE.STX_ALPHA_FADEOUT, 0, name, level, grade, uniqueid,
                hubid, natinalcode, kInfo);
                mLobbyFriendBtnList.AddUserBtn(kInfo.uniqueId, pSelectedUser);
                mLobbyFriendBtnList.AlignChild();
            }
            else
            {
                Singleton<LogManager>.Instance.LogError("AddUser >> mLobbyFriendBtnList.nUserCnt >= MAX_FRIEND_BTN_COUNT");
            }
        }
    }

    /// <summary>
    /// Only kInfo.uniqueId is used; the freed slot becomes a placeholder and the columns are
    /// rearranged.
    /// </summary>
    public void DelUser(string name, byte level, int grade, ushort uniqueid, long hubid, string natinalcode, NetMessage.JOIN_INFO kInfo)
    {
        mLobbyFriendBtnList.DeleteUserBnt(kInfo.uniqueId);
        mLobbyFriendBtnList.AlignChild();

    }

    #endregion
}
#endregion


#region UI_FriendlyMatchScroll
/// <summary>
/// Player list scroll with a 74-unit page size; it registers its own handlers with RoomManager and
/// creates a rank-style button for each joined player.
/// </summary>
public class UI_FriendlyMatchFriendScroll : UI_LobbyBaseScroll
{
    protected TexInfo mReadyTex;
    protected TexInfo mMasterTex;

    public UI_FriendlyMatchFriendScroll(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey)
        : base(parent, alignOpt, marginx, marginy, sizex, sizey, 74)
    {
        mReadyTex = TaiManager.Instance.GetInfo("ios_img_playerlist_ready");
        mMasterTex = TaiManager.Instance.GetInfo("ios_img_playerlist_roommaster");

        // Limits emotion drawing to this scroll's vertical extent.
        Singleton<EmotionMgr>.Instance.EmotionClipYMin = mRect.y;
        Singleton<EmotionMgr>.Instance.EmotionClipYMax = mRect.y + mRect.height;

        Singleton<RoomManager>.Instance.Init(new tempFunc(AddUser), new tempFunc(DelUser));
    }

    public override void AddUser(string name, byte level, int grade, ushort uniqueid, long hubid, string natinalcode, NetMessage.JOIN_INFO kInfo)
    {
        // For AI players the name is a localization key and is replaced by its text before the
        // base call and the new button receive it.
        if (kInfo.aiPlayer == true)
        {
            name = Singleton<LocalizedMgr>.Instance.GetLocalText(name, false);
        }

        base.AddUser(name, level, grade, uniqueid, hubid, natinalcode, kInfo);

        // mUserCount is read before the increment, so buttons get indexes 0, 1, 2 in join order.
        new UI_LobbyWorldRankBtn(this, "ios_btn_game_roomlist_normal", "ios_btn_game_roomlist_click", TextureMgr.AlignOPT.LEFT_TOP, 0, 0, ConstEHeader.EHTYPE.STX_ALPHA_FADEOUT,
            mUserCount, name, level, grade, uniqueid, hubid, natinalcode, kInfo);

        mUserCount++;
        AlignChild();
    }
}
#endregion


#region UI_FriendlyMatchBorder
/// <summary>
/// Top-level 955 by 569 panel that creates the scroll set and publishes both static instances.
/// </summary>
public class UI_FriendlyMatchFriendBorder : UI_UpBorder
{
    public static UI_FriendlyMatchFriendBorder Instance = null;
    public UI_FriendlyMatchFriendBorder(GuiControl parent)
        : base(parent, TextureMgr.AlignOPT.CENTER_TOP, 0, 0, 955, 569)
    {
        mInfo1 = TaiManager.Instance.GetInfo("friendship_wait_bg");

        // The scroll set's Instance is set here rather than in its own constructor.
        UI_LobbyFriendlyMatchScrollSet.Instance = new UI_LobbyFriendlyMatchScrollSet(this, TextureMgr.AlignOPT.CENTER_MID, 0.0f, 48.0f);

        Instance = this;
    }

    public override void ActionOpenAni()
    {
        // Resets the emotion clip to this panel on each open, since UI_FriendlyMatchFriendScroll
        // also writes this range.
        Singleton<EmotionMgr>.Instance.EmotionClipYMin = mRect.y;
        Singleton<EmotionMgr>.Instance.EmotionClipYMax = mRect.y + mRect.height;
        base.ActionOpenAni();
    }

    public override void onDestroy()
    {
        // Clears the static reference so Instance does not keep pointing at a destroyed panel.
        Instance = null;
        base.onDestroy();
    }

    /// <summary>
    /// Returns false without calling the base, so this panel does not handle key events itself.
    /// </summary>
    public override bool OnKeyEvent(KeyEvent mKeyEvent)
    {
        return false;
    }
}
#endregion


#region UI_FriendlyMatchStartBtn
public class UI_FriendlyMatchStartBtn : Gui2ImgBtn
{
    /// <summary>
    /// Set by the constructor and cleared in onDestroy; the Instance property exposes it.
    /// </summary>
    static UI_FriendlyMatchStartBtn m_Instance = null;

    bool m_bGameStart;

    public UI_FriendlyMatchStartBtn(GuiControl parent)
        : base(parent, "ios_tm_wait_bt_off", "ios_tm_wait_bt_on", TextureMgr.AlignOPT.RIGHT_BOT, 33, 1, ConstEHeader.EHTYPE.STX_ALPHA_FADEOUT, 1)
    {
        m_Instance = this;

        // Field initializers run before this body, so MAX_AVAILABLE_USER starts at 1 and is
        // replaced by the stroke type's JoinMin only when that data exists.
        if (Singleton<FriendlyMatchRemakeMgr>.Instance.GetGameTypeData(gs.FRIENDLY_MATCH_REMAKE_TYPE.FRIENDLY_MATCH_REMAKE_TYPE_STROKE) != null)
        {
            MAX_AVAILABLE_USER =
                Singleton<FriendlyMatchRemakeMgr>.Instance.GetGameTypeData(gs.FRIENDLY_MATCH_REMAKE_TYPE.FRIENDLY_MATCH_REMAKE_TYPE_STROKE).JoinMin;
        }

        mDisableImageName = TaiManager.Instance.GetInfo("ios_tm_wait_bt_non");
    }

    TexInfo m_CountBG = TaiManager.Instance.GetInfo("ios_tm_wait_bt_count");

    public static UI_FriendlyMatchStartBtn Instance { get { return m_Instance; } }


    int MAX_AVAILABLE_USER = 1;

    /// <summary>
    /// Shown only to the room master, checked every frame. While shown, it is enabled once
    /// PlayerCount reaches MAX_AVAILABLE_USER; for example, with JoinMin 2 and one player it stays
    /// disabled.
    /// </summary>
    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);

        if (false == Singleton<RoomManager>.Instance.IsMaster(Singleton<RoomManager>.Instance.MyPlayer.UniqueID) && true == IsShow())
        {
            Hide();
        }
        else if (true == Singleton<RoomManager>.Instance.IsMaster(Singleton<RoomManager>.Instance.MyPlayer.UniqueID) && false == IsShow())
        {
            Show();
        }

        // Enablement is left as it is while the button is hidden.
        if (IsShow() == false)
            return;

        if (Singleton<RoomManager>.Instance.PlayerCount < MAX_AVAILABLE_USER)
            Enable = false;
        else
            Enable = true;
    }



    public override void ClickAction()
    {
        base.ClickAction();

        // Master status is checked again on click, so a non-master click sends no start request.
        if (Singleton<RoomManager>.Instance.IsMaster(Singleton<RoomManager>.Instance.MyPlayer.UniqueID) == false)   // 방장이 아니면
            return;

        Singleton<CNetwork>.Instance.GAME_REQ_ROOM_START();
    }

    public override void onDestroy()
    {
        m_Instance = null;
        base.onDestroy();
    }
}
#endregion

#region UI_FriendlyMatchRoomSettingBtn
public class UI_FriendlyMatchRoomSettingBtn : Gui2ImgBtn
{
    public UI_FriendlyMatchRoomSettingBtn(GuiControl parent)
        : base(parent, "ios_btn_friend_wait__top01", "ios_btn_friend_wait__top01_on", TextureMgr.AlignOPT.RIGHT_TOP, 50.0f, 15.0f, ConstEHeader.EHTYPE.STX_ALPHA_FADEOUT, 1)
    {
        mDisableImageName = TaiManager.Instance.GetInfo("ios_btn_friend_wait__top01_off");
    }

    /// <summary>
    /// Visibility changes only while a team game is in progress: hidden under the lobby lock, shown
    /// without it; otherwise the current state stays. Enable follows whether the local player is
    /// master.
    /// </summary>
    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);

        if (true == IsShow() && true == Singleton<TeamMatchManager>.Instance.m_bLobbyLock && true == Singleton<RoomManager>.Instance.IsTeamPlaying())
        {
            Hide();
        }
        else if (false == IsShow() && false == Singleton<TeamMatchManager>.Instance.m_bLobbyLock && true == Singleton<RoomManager>.Instance.IsTeamPlaying())
        {
            Show();
        }

        if (true == Enable && false == Singleton<RoomManager>.Instance.IsMaster(Singleton<RoomManager>.Instance.MyPlayer.UniqueID))
        {
            Enable = false;
        }
        else if (false == Enable && true == Singleton<RoomManager>.Instance.IsMaster(Singleton<RoomManager>.Instance.MyPlayer.UniqueID))
        {
            Enable = true;
        }
    }

    public override void ClickAction()
    {
        base.ClickAction();
        UIManager.Instance.CreateFriendlyMatch_CreateRoom(true);
    }


}
#endregion

#region UI_FriendlyMatchGalleryBtn
public class UI_FriendlyMatchGalleryBtn : Gui2ImgBtn
{
    public UI_FriendlyMatchGalleryBtn(GuiControl parent)
        : base(parent, "ios_btn_friend_wait__top02", "ios_btn_friend_wait__top02_on", TextureMgr.AlignOPT.RIGHT_TOP, 140.0f, 15.0f, ConstEHeader.EHTYPE.STX_ALPHA_FADEOUT, 1)
    {
        mDisableImageName = TaiManager.Instance.GetInfo("ios_btn_friend_wait__top02_off");
    }

    /// <summary>
    /// Same visibility rule as the room setting button; its enabled state is not changed here.
    /// </summary>
    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);

        if (true == IsShow() && true == Singleton<TeamMatchManager>.Instance.m_bLobbyLock && true == Singleton<RoomManager>.Instance.IsTeamPlaying())
        {
            Hide();
        }
        else if (false == IsShow() && false == Singleton<TeamMatchManager>.Instance.m_bLobbyLock && true == Singleton<RoomManager>.Instance.IsTeamPlaying())
        {
            Show();
        }
    }

    public override void ClickAction()
    {
        base.ClickAction();
        // Opens the gallery overlay on the top-level canvas rather than under this button.
        new UI_FriendlyMatchGalleryBoardBG(GuiManager.Instance.Canvas);
    }
}
#endregion

#region UI_FriendlyMatchInviteBtn
public class UI_FriendlyMatchInviteBtn : Gui2ImgBtn
{
    public UI_FriendlyMatchInviteBtn(GuiControl parent)
        : base(parent, "ios_btn_friend_wait__top03", "ios_btn_friend_wait__top03_on", TextureMgr.AlignOPT.RIGHT_TOP, 230.0f, 15.0f, ConstEHeader.EHTYPE.STX_ALPHA_FADEOUT, 1)
    {
        mDisableImageName = TaiManager.Instance.GetInfo("ios_btn_friend_wait__top03_off");
    }

    /// <summary>
    /// Same visibility rule as the room setting button, plus a capacity check below.
    /// </summary>
    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);

        if (true == IsShow() && true == Singleton<TeamMatchManager>.Instance.m_bLobbyLock && true == Singleton<RoomManager>.Instance.IsTeamPlaying())
        {
            Hide();
        }
        else if (false == IsShow() && false == Singleton<TeamMatchManager>.Instance.m_bLobbyLock && true == Singleton<RoomManager>.Instance.IsTeamPlaying())
        {
            Show();
        }

        //최대 인원수 만큼 초대했을시 초대 버튼이 비활성화 되도록 수정
        FriendlyMatchRemake friendlymatch = Singleton<FriendlyMatchRemakeMgr>.Instance.GetGameTypeData((gs.FRIENDLY_MATCH_REMAKE_TYPE)Singleton<RoomManager>.Instance.RoomInfo.mode );
        // Room capacity comes from the game type matching the room's mode, and is 10 when no such
        // data is found.
        int iMaxplayer = 10;
        if (friendlymatch != null)
            iMaxplayer = friendlymatch.JoinMax;

        // A full room disables the button even for the master; it is enabled only for a master
        // with room left. Example: JoinMax 4 and PlayerCount 4 make bMaxplayer true, so Enable
        // becomes false.
        bool bMaxplayer = (Singleton<RoomManager>.Instance.PlayerCount >= iMaxplayer);

        if ((true == Enable && false == Singleton<RoomManager>.Instance.IsMaster(Singleton<RoomManager>.Instance.MyPlayer.UniqueID)) || bMaxplayer)
        {
            Enable = false;
        }
        else if (false == Enable && true == Singleton<RoomManager>.Instance.IsMaster(Singleton<RoomManager>.Instance.MyPlayer.UniqueID) &&
            !bMaxplayer)
        {
            Enable = true;
        }
    }

    public override void ClickAction()
    {
        base.ClickAction();
        new UI_FriendlyMatchInviteBoardBG(GuiManager.Instance.Canvas);

    }
}
#endregion

#region UI_FriendlyMatchGalleryBoard

/// <summary>
/// Full-screen layer behind the gallery board that also handles its close event.
/// </summary>
public class UI_FriendlyMatchGalleryBoardBG : GuiControl
{
    public UI_FriendlyMatchGalleryBoardBG(GuiControl parent)
    {
        OriginalInfo orginalInfo = TextureMgr.AdjRect(new UnityEngine.Rect(0, 0, Screen.width, Screen.height));
        Init(parent, orginalInfo);

        new UI_FriendlyMatchGalleryBoard(this);
        new UI_FriendlyMatchGalleryBoardBtn(this, TextureMgr.AlignOPT.CENTER_MID, 0.0f, 220.0f);
    }

    /// <summary>
    /// On close it destroys itself and still forwards the event to the base handler.
    /// </summary>
    protected override void RunEvent(GuiControl sender, string args)
    {
        if (args.Equals("close"))
        {
            Destroy(false);
        }
        base.RunEvent(sender, args);
    }
}

public class UI_FriendlyMatchGalleryBoard : GuiControl
{
    TexInfo m_imgBG = TaiManager.Instance.GetInfo("ios_img_popup_friend_bg");
    public UI_FriendlyMatchGalleryBoard(GuiControl parent)
    {
        OriginalInfo orginalInfo = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.CENTER_MID, 0.0f, 0.0f, (float)m_imgBG.Width, (float)m_imgBG.Height);
        Init(parent, orginalInfo);

        new UI_FriendlyMatchGalleryScroll(this, TextureMgr.AlignOPT.LEFT_TOP, 70.0f, 90.0f, 445.0f, 380.0f, 80);
    }


    /// <summary>
    /// The background is drawn before the children so the list appears on top of it, and the title
    /// is drawn last, 233 scaled units above the center.
    /// </summary>
    public override void Draw(Material mat)
    {
        TextureMgr.Instance.DrawInfo(m_imgBG, mRect.center, Vector2.one, Color.white, TextureMgr.AlignOPT.CENTER_MID);
        base.Draw(mat);
        TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y + (-233) * SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("Buddy_Match_15"), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.08f);
    }

    /// <summary>
    /// Releasing the back key or gamepad button 0 raises close through RunEvent and consumes the
    /// key; other keys go to the base.
    /// </summary>
    public override bool OnKeyEvent(KeyEvent e)
    {
        if (e.keyType == KeyEventType.BackKey_Up || e.keyType == KeyEventType.GamepadButton0_Up)
        {
            RunEvent(this, "close");
            return true;
        }

        return base.OnKeyEvent(e);
    }
}

public class UI_FriendlyMatchGalleryScroll : GuiScrollY_EX2
{
    public UI_FriendlyMatchGalleryScroll(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey, float pagesize)
        : base(parent, alignOpt, marginx, marginy, sizex, sizey, pagesize)
    {
        mHeightOffset = 4 * TextureMgr.Instance.SCALE;

        // The gallery handlers are registered with RealRoomManager as soon as the scroll exists.
        Singleton<RealRoomManager>.Instance.InitGallery(new tempFunc(AddGallery), new tempFunc(DelGallery));
    }

    public void AddGallery(string name, byte level, int grade, ushort uniqueid, long hubid, string natinalcode, NetMessage.JOIN_INFO kInfo)
    {
        new UI_FriendlyMatchGallery(this, "ios_btn_game_roomlist_normal", "ios_btn_game_roomlist_normal", TextureMgr.AlignOPT.CENTER_TOP, 0, 0, ConstEHeader.EHTYPE.STX_ALPHA_FADEOUT, name, level, grade, uniqueid, hubid, natinalcode, kInfo);
    }

    /// <summary>
    /// Removes the first gallery entry with a matching mUniqueId. The break matters because
    /// DelChild shifts the child indexes the loop uses. The list is realigned even when no entry
    /// matched.
    /// </summary>
    public void DelGallery(string name, byte level, int grade, ushort uniqueid, long hubid, string natinalcode, NetMessage.JOIN_INFO kInfo)
    {

        for (int n = 0; n < GetChildControlCount(); ++n)
        {
            UI_FriendlyMatchGallery pReplayBtn = GetChildControl(n) as UI_FriendlyMatchGallery;
            if (pReplayBtn == null)
                continue;

            if (pReplayBtn.mUniqueId == uniqueid)
            {
                DelChild(pReplayBtn);
                break;
            }
        }

        AlignChild();
    }
}

public class UI_FriendlyMatchGalleryBoardBtn : Gui2ImgBtn
{
    public UI_FriendlyMatchGalleryBoardBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
        : base(parent, "ios_btn_popup_02_normal", "ios_btn_popup_02_click", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.STX_ALPHA_FADEOUT, 1)
    {
    }

    public override void Draw(UnityEngine.Material mat)
    {
        base.Draw(mat);
        // The label is drawn in black over the base image.
        TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_72"), Color.black, TextureMgr.AlignOPT.CENTER_MID, 0, 1.1f);

    }

    public override void ClickAction()
    {
        base.ClickAction();
        // Sends close to the parent background layer, which destroys the overlay.
        RunEvent(mParentControl, "close");
    }
}
#endregion

#region UI_FriendlyMatchInviteBoard
/// <summary>
/// Same layout as the gallery layer, but with the invite board and a close button at 280, -230 from
/// the center.
/// </summary>
public class UI_FriendlyMatchInviteBoardBG : GuiControl
{
    public UI_FriendlyMatchInviteBoardBG(GuiControl parent)
    {
        OriginalInfo orginalInfo = TextureMgr.AdjRect(new UnityEngine.Rect(0, 0, Screen.width, Screen.height));
        Init(parent, orginalInfo);

        new UI_FriendlyMatchInviteBoard(this);
        new UI_FriendlyMatchFriendBoardBtn(this, TextureMgr.AlignOPT.CENTER_MID, 280.0f, -230f);

    }

    protected override void RunEvent(GuiControl sender, string args)
    {
        if (args.Equals("close"))
        {
            Destroy(false);
        }
        base.RunEvent(sender, args);
    }
}
#endregion
