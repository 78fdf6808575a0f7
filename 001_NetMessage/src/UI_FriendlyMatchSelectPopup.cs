/*
 * Builds a full-screen friendly-match selection popup: a dimmed overlay holds a background panel
 * with one column for each NORMAL friendly match, plus a close button. Each column shows the match
 * name, star rank, driving-range label and a scrollable row of course icons, with a select button
 * and, when a TEAM variant with the same MatchIndex exists, a second button below it. Every select
 * button checks the player's current driver distance against the match's two-value range and sets
 * its own Enable from the result. The column and the lock overlay also read that result. A valid
 * click stores the match in RoomManager, enters it and closes the popup through the static
 * Instance.
 */
using UnityEngine;
using System.Collections.Generic;
using NetMessage;
using gs;

public class UI_FriendlyMatchSelectPopup : GuiControl
{
    /// <summary>
    /// Set at the end of the constructor and cleared in onDestroy.
    /// UI_FriendlyMatchSelectBtn.ClickAction uses it to close the popup, so it must point at the
    /// live popup while buttons can be clicked.
    /// </summary>
    public static UI_FriendlyMatchSelectPopup Instance;
    public UI_FriendlyMatchSelectPopup()
    {
        var trt = TextureMgr.AdjRect(new Rect(0,0,Screen.width,Screen.height));
        Init(GuiManager.Instance.Canvas, trt);

        new UI_FriendlyMatchSelectPopupBg(this, TextureMgr.AlignOPT.CENTER_MID, 0, 30);
        new UI_FriendlyMatchSelectPopupClose(this, TextureMgr.AlignOPT.CENTER_MID, 425, -245);

        Instance = this;
    }

    public override void Draw(Material mat)
    {
        // Drawn before base.Draw so the 30% black overlay sits under the panel and buttons.
        TextureMgr.Instance.DrawSolidRect(0, 0, Screen.width, Screen.height, new Color(0, 0, 0, 0.3f));
        base.Draw(mat);
    }

    public override void onDestroy()
    {
        Instance = null;
        base.onDestroy();
    }

    public override bool OnKeyEvent(KeyEvent e)
    {
        // Only the release of the back key or gamepad button 0 closes the popup. Returning true
        // consumes the event, and any other key is passed on.
        if(e.keyType == KeyEventType.BackKey_Up || e.keyType == KeyEventType.GamepadButton0_Up)
        {
            Destroy(false);

            return true;
        }

        return false;
    }
}
/// <summary>
/// Background panel sized to its texture that lays out the match columns side by side.
/// </summary>
public class UI_FriendlyMatchSelectPopupBg : GuiControl
{
    private TexInfo _texBg;

    public UI_FriendlyMatchSelectPopupBg(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
    {
        _texBg = TaiManager.Instance.GetInfo("friend_info_bg");

        var scale = TextureMgr.Instance.SCALE;
        var trt = TextureMgr.AdjRect(parent, alignOpt, marginx, marginy, _texBg.Width, _texBg.Height);
        Init(parent, trt);

        // Only NORMAL matches get a column here. Each column finds its own TEAM variant by
        // MatchIndex.
        var list = Singleton<FriendlyMatchManager>.Instance.GetFriendlyMatchSortedList(eTEAM_MATCH_TYPE.NORMAL);

        const float PitchX = 266;
        const float StartX = -30;

        int idx = 0;
        foreach(var friendlyMacth in list)
        {
            // Columns start one pitch left of center: idx 0, 1 and 2 give x offsets of -266, 0 and
            // 266. StartX is passed as the vertical margin, so every column sits 30 units above
            // the anchor.
            new UI_FriendlyMatchSelect(this, friendlyMacth, alignOpt, -1 * PitchX + PitchX * idx, StartX);

            ++idx;
        }
    }

    public override void Draw(Material mat)
    {
        var scale = TextureMgr.Instance.SCALE;
        TextureMgr.Instance.DrawInfo(_texBg, new Vector2(mRect.x, mRect.y), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);

        base.Draw(mat);
    }
}
// 닫기 버튼
public class UI_FriendlyMatchSelectPopupClose : Gui2ImgBtn
{
    public UI_FriendlyMatchSelectPopupClose(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy) :
        base(parent, "ios_btn_popup_close_normal", "ios_btn_popup_close_click", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.UI_OPENCLOSE, 1f)
    {
    }

    public override void ClickAction()
    {
        base.ClickAction();

        // The parent is the popup, because the popup constructs this button with itself, so this
        // closes the whole popup.
        mParentControl.Destroy(false);
    }
}
/// <summary>
/// Holder sized to the column texture. Its only child is the column content at zero offset.
/// </summary>
public class UI_FriendlyMatchSelect : GuiControl
{
    public UI_FriendlyMatchSelect(GuiControl parent, FriendlyMatch friendlyMatch, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
    {
        var scale = TextureMgr.Instance.SCALE;
        var texInfo = TaiManager.Instance.GetInfo("ios_tm_enter_select_bg");
        var trt = TextureMgr.AdjRect(parent, alignOpt, marginx, marginy, texInfo.Width, texInfo.Height);
        Init(parent, trt);

        new UI_FriendlyMatchSelectBg(this, friendlyMatch, alignOpt, 0, 0);
    }
}
/// <summary>
/// One column: draws the texts and stars for one match, owns the course scroll and the NORMAL and
/// optional TEAM select buttons, and locks itself when the NORMAL button fails the range check.
/// </summary>
public class UI_FriendlyMatchSelectBg : GuiControl
{
    private FriendlyMatch mFriendlyMatch;
    private TexInfo _texBg = TaiManager.Instance.GetInfo("ios_tm_enter_select_bg");
    private TexInfo _texStar = TaiManager.Instance.GetInfo("friendship_select_title_star");
    private TexInfo _texLock = TaiManager.Instance.GetInfo("ios_tm_enter_select_non_bg");
    private UI_FriendlyMatchSelectBtn mSelectBtn;
    private UI_FriendlyMatchSelectBtn mSelectBtn_Team;

    public UI_FriendlyMatchSelectBg(GuiControl parent, FriendlyMatch friendlyMatch, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
    {
        var scale = TextureMgr.Instance.SCALE;
        var trt = TextureMgr.AdjRect(parent, alignOpt, marginx, marginy, _texBg.Width, _texBg.Height);
        Init(parent, trt);

        mFriendlyMatch = friendlyMatch;

        //scroll
        scroll = new UI_FriendlyMatchCourseScroll(this, mFriendlyMatch.m_listMatchCourseView, TextureMgr.AlignOPT.CENTER_MID, -5, -54, 200, 100, -4);

        mSelectBtn = new UI_FriendlyMatchSelectBtn(this, friendlyMatch, alignOpt, 0, 122);

        // Looks up the TEAM match with the same MatchIndex. If none exists, mSelectBtn_Team stays
        // null, and Draw checks for that.
        var friendlyMatch_team = Singleton<FriendlyMatchManager>.Instance.GetFriendlyMatch(friendlyMatch.MatchIndex, eTEAM_MATCH_TYPE.TEAM);
        if (null != friendlyMatch_team)
        {
            mSelectBtn_Team = new UI_FriendlyMatchSelectBtn(this, friendlyMatch_team, alignOpt, 0, 182);
        }
    }

    private UI_FriendlyMatchCourseScroll scroll;

    public override void Update(int timeElapsed)
    {
        // IsVaildMatch runs again every frame. Scrolling of the course icons is therefore only
        // allowed while the player qualifies, and the NORMAL button's Enable is refreshed at the
        // same time.
        scroll.SetUseGesture(mSelectBtn.IsVaildMatch());
        base.Update(timeElapsed);
    }

    public override void Draw(Material mat)
    {
        var scale = TextureMgr.Instance.SCALE;
        TextureMgr.Instance.DrawInfo(_texBg, new Vector2(mRect.x, mRect.y), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);

        TextureMgr.Instance.DrawFont("font20", mRect.x + mRect.width / 2, mRect.y + mRect.height / 2 - 184 * scale, GetFriendlyMatchName(), Color.black, TextureMgr.AlignOPT.CENTER_MID, 0, 1f);
        TextureMgr.Instance.DrawFont("font20", mRect.x + mRect.width / 2, mRect.y + mRect.height / 2 + -115 * scale, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1506", false), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.8f);
        TextureMgr.Instance.DrawFont("font20", mRect.x + mRect.width / 2, mRect.y + mRect.height / 2 + 21 * scale, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1507", false), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.8f);
        // The range text is orange when the player qualifies and red when not.
        TextureMgr.Instance.DrawFont("font30", mRect.x + mRect.width / 2, mRect.y + mRect.height / 2 + 56 * scale, GetDrivingRangeText(), mSelectBtn.IsVaildMatch() ? gsColor.Orange : Color.red, TextureMgr.AlignOPT.CENTER_MID, 0, 0.95f);

        DrawTitleStar();

        base.Draw(mat);

        // Drawn after base.Draw, so the lock texture and its text cover the scroll and buttons of
        // a column the player does not qualify for.
        if (!mSelectBtn.IsVaildMatch())
        {
            TextureMgr.Instance.DrawInfo(_texLock, new Vector2(mRect.x, mRect.y), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
            TextureMgr.Instance.DrawFont("font20", mRect.x + mRect.width / 2, mRect.y + mRect.height / 2 + -175 * scale, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2063", false), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.1f);
        }

        if (null != mSelectBtn_Team)
        {
            // The result is unused. The call is made for its side effect of refreshing the TEAM
            // button's Enable each frame.
            mSelectBtn_Team.IsVaildMatch();
        }
    }

    public override bool onTouchUp_1(Vector2 position)
    {
        // A tap anywhere on a locked column shows the NORMAL match's reason text. The touch is
        // still passed to base.
        if(!mSelectBtn.IsVaildMatch())
        {
            new UI_MessageBoxOK(mSelectBtn.GetIsVaildMatchText(), ConstEHeader.EHTYPE.UI_OPENCLOSE, false, false, 100f);
        }
        return base.onTouchUp_1(position);
    }

    private void DrawTitleStar()
    {
        var scale = TextureMgr.Instance.SCALE;

        int numOfStar = GetTitleStarNumber();
        float pitchX = 17.5f;
        // Stars are centered at x = 93 + i * 17.5 before scaling, so three stars land at 93, 110.5
        // and 128, all at y 63.
        int startX = 93/*px*/;
        int y = 63;

        for (int i = 0; i < numOfStar; ++i)
        {
            TextureMgr.Instance.DrawInfo(_texStar, new Vector2(mRect.x + (startX + i * pitchX) * scale, mRect.y + y * scale), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
        }
    }

    private string GetFriendlyMatchName()
    {
        switch (mFriendlyMatch.MatchIndex)
        {
            case 1: return Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1503", false);
            case 2: return Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1504", false);
            case 3: return Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1505", false);
        }

        Singleton<LogManager>.Instance.LogError("Unknown MatchIndex(" + mFriendlyMatch.MatchIndex + ")");

        return string.Empty;
    }

    private string GetDrivingRangeText()
    {
        // Needs exactly a minimum and a maximum. Any other count is logged and gives empty text.
        if(mFriendlyMatch.m_iMatchConditionValue.Count != 2)
        {
            Singleton<LogManager>.Instance.LogError("Invailid MatchConditionValue.Count : " + mFriendlyMatch.m_iMatchConditionValue.Count);
            return string.Empty;
        }
        
        switch (mFriendlyMatch.MatchIndex)
        {
            // Index 1 gets a down arrow and index 3 an up arrow. Index 2 has no marker.
            case 1: return Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1508", false) + "▼";
            case 2: return Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1509", false);
            case 3: return Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1510", false) + "▲";
        }

        Singleton<LogManager>.Instance.LogError("Unknown MatchIndex(" + mFriendlyMatch.MatchIndex + ")");

        return string.Empty;
    }

    private int GetTitleStarNumber()
    {
        // Match indices 1, 2 and 3 map to 1, 3 and 5 stars. An unknown index is logged and draws
        // no stars.
        switch (mFriendlyMatch.MatchIndex)
        {
            case 1: return 1;
            case 2: return 3;
            case 3: return 5;
        }

        Singleton<LogManager>.Instance.LogError("Unknown MatchIndex(" + mFriendlyMatch.MatchIndex + ")");

        return 0;
    }
}
/// <summary>
/// Horizontal list of course ranking icons, one child for each course index in the order given.
/// </summary>
public class UI_FriendlyMatchCourseScroll : GuiListCtrlX
{
    public UI_FriendlyMatchCourseScroll(GuiControl parent, List<int> courseIndexList, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey, float gap)
        : base(parent, alignOpt, marginx, marginy, sizex, sizey, gap)
    {
        // Re-initializes with the same anchor, margins and size that were passed to base.
        var trt = TextureMgr.AdjRect(parent, alignOpt, marginx, marginy, sizex, sizey);
        Init(parent, trt);

        foreach (var c in courseIndexList)
        {
            new UI_FriendlyMatchCourseImg(this, alignOpt, c);
        }
    }

    public void SetUseGesture(bool bln)
    {
        mUseGesture = bln;
    }
}
public class UI_FriendlyMatchCourseImg : GuiControl
{
    private TexInfo mCourseTexInfo;

    public UI_FriendlyMatchCourseImg(GuiControl parent, TextureMgr.AlignOPT alignOpt, int courseIndex)
    {
        var ceil = CCourseData.Instance.GetCourseIndexData(courseIndex);

        // The texture name comes from the course table entry for this index.
        mCourseTexInfo = TaiManager.Instance.GetInfo(ceil.m_sCourseRankingIcon);

        var trt = TextureMgr.AdjRect(parent, alignOpt, 0, 0, mCourseTexInfo.Width, mCourseTexInfo.Height);
        Init(parent, trt);
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);
        // The icon is drawn after base.Draw at 0.8 scale, while its rect is laid out at the
        // texture's full size.
        TextureMgr.Instance.DrawInfo(mCourseTexInfo, new Vector2(mRect.x, mRect.y), new Vector2(0.8f, 0.8f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
    }
}
/// <summary>
/// 선택 버튼
/// </summary>
public class UI_FriendlyMatchSelectBtn : Gui2ImgBtn 
{
    private FriendlyMatch mFriendlyMatch;
    /// <summary>
    /// The base constructor loads the type 01 images. The body then replaces them with the type 02
    /// images for TEAM matches.
    /// </summary>
    public UI_FriendlyMatchSelectBtn(GuiControl parent, FriendlyMatch friendlyMatch, TextureMgr.AlignOPT alignOpt, float marginx, float marginy) :
        base(parent, "ios_tm_enter_bt_01_normal", "ios_tm_enter_bt_01_click", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.UI_OPENCLOSE, 1f)
    {
        mFriendlyMatch = friendlyMatch;
        string imageName = string.Empty;
        string downImageName = string.Empty;
        if (mFriendlyMatch.m_eTeamMode == eTEAM_MATCH_TYPE.TEAM)
        {
            imageName = "ios_tm_enter_bt_02_normal";
            downImageName = "ios_tm_enter_bt_02_click";
        }
        else
        {
            imageName = "ios_tm_enter_bt_01_normal";
            downImageName = "ios_tm_enter_bt_01_click";
        }

        if (!string.IsNullOrEmpty(imageName))
        {
            mImageName = TaiManager.Instance.GetInfo(imageName);
        }
        if (!string.IsNullOrEmpty(downImageName))
        {
            mDownImageName = TaiManager.Instance.GetInfo(downImageName);
        }

        // Image used while Enable is false, which IsVaildMatch sets.
        mDisableImageName = TaiManager.Instance.GetInfo("ios_tm_enter_bt_non");//unvailid

        // The reason text is computed once here from MatchIndex and reused on every invalid click.
        mInvaildMatchText = GetIsVaildMatchText();
    }
    private string mInvaildMatchText = string.Empty;
    public override void ClickAction()
    {
        base.ClickAction();
        // An invalid click only shows the reason text and leaves the popup open.
        if (!IsVaildMatch())
        {
            new UI_MessageBoxOK(mInvaildMatchText, ConstEHeader.EHTYPE.UI_OPENCLOSE, false, false, 100f);
            return;
        }

        // The chosen match is stored in RoomManager before EnterFriendlyMatchNew is called, then
        // the popup is closed through its static Instance.
        Singleton<RoomManager>.Instance.CurrentFriendlyMatch = mFriendlyMatch;

        CPlayerManager.EnterFriendlyMatchNew();

        UI_FriendlyMatchSelectPopup.Instance.Destroy(false);
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);
        var scale = TextureMgr.Instance.SCALE;

        TextureMgr.Instance.DrawFont("font30", mRect.x + mRect.width / 2, mRect.y + mRect.height / 2, mFriendlyMatch.m_eTeamMode == eTEAM_MATCH_TYPE.NORMAL ? Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2059",false) : Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2060",false), Color.black, TextureMgr.AlignOPT.CENTER_MID, 0, 0.8f);
    }

    public bool IsVaildMatch()
    {
        // Driver distance in meters comes from the player's summed ability values and level.
        short[] totalAbility = Singleton<RoomManager>.Instance.MyPlayer.GetTotalAbility();
        CHAR_INFO_ info = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo;
        float playerDrivingRange = CStatData.Instance.GetAbilityDriverDistanceMeter(totalAbility, (int)info.level);

        //player
        InvenUseItem invenUseItem = Singleton<InvenManager>.Instance.GetEquipUse(eUSEITEM_TYPE.PLAYER);
        if (null != invenUseItem)
        {
            // The PARTS_ABILITY effect values of the equipped player item and club item are added
            // directly to that distance. A missing item adds nothing.
            int ability_value = Singleton<PlayShopMgr>.Instance.GetEffectValue(PlayShopDataEffect.ePlayShopEffect.PARTS_ABILITY, invenUseItem.m_iItemID);
            playerDrivingRange += (float)ability_value;
        }
        //club
        InvenUseItem invenUseItem_Club = Singleton<InvenManager>.Instance.GetEquipUse(eUSEITEM_TYPE.CLUB);
        if (null != invenUseItem_Club)
        {
            int ability_value = Singleton<PlayShopMgr>.Instance.GetEffectValue(PlayShopDataEffect.ePlayShopEffect.PARTS_ABILITY, invenUseItem_Club.m_iItemID);
            playerDrivingRange += (float)ability_value;
        }

        //set
        if(null == mFriendlyMatch || mFriendlyMatch.m_iMatchConditionValue == null || mFriendlyMatch.m_iMatchConditionValue.Count != 2)
        {
            return false;
        }

        float min = mFriendlyMatch.m_iMatchConditionValue[0];
        // The upper bound gains 0.9. For example, a condition of [200, 229] accepts distances from
        // 200 up to 229.9, so 229.5 passes.
        float max = mFriendlyMatch.m_iMatchConditionValue[1] +0.9f;//같은 반올림끼리 비교

        if (min <= playerDrivingRange && playerDrivingRange <= max)
        {
            // Enable is written on every complete check, so calling this also switches the button
            // between its normal and disabled images.
            Enable = true;
            return true;
        }

        Enable = false;
        return false;
    }

    public string GetIsVaildMatchText()
    {
        // Match indices 1, 2 and 3 each have their own reason text. Any other index is logged and
        // returns empty.
        switch (mFriendlyMatch.MatchIndex)
        {
            case 1: return Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1599", false);
            case 2: return Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1600", false);
            case 3: return Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1601", false);
        }

        Singleton<LogManager>.Instance.LogError("Unknown MatchIndex(" + mFriendlyMatch.MatchIndex + ")");
        return string.Empty;
    }
}
