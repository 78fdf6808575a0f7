/*
 * Shows the weekly friend ranking board: a countdown to the next ranking reset, column headers, an
 * add-friend button and a scrolling list of friend rows. The constructor, and each expiry of the
 * countdown, runs CheckLastWeekRanking. That may ask FriendManager to reload the player's rank,
 * then calls Refresh to fetch the next reset time from FriendRankingManager. Update recomputes the
 * remaining time each frame from that stored reset time, and Draw only formats it. ActionOpenAni
 * builds the scroll list and the button; the list gives display ranks only to friends not in
 * DeletedFriendMgr and scrolls toward the player's own row.
 */
using UnityEngine;
using System.Collections.Generic;
using DateTime = System.DateTime;

///=====================================================================================================
///UI_MainRankLadderBoard_Friend
///랭킹보드 메인 컨트롤
///=====================================================================================================
/// 
/// <summary>
/// 랭킹보드 메인 컨트롤
/// </summary>
public class UI_MainRankLadderBoard_Friend : UI_RightBorder1
{

    /// <summary>
    /// Field initializers run before this body, so the reset-time fields already exist when
    /// CheckLastWeekRanking and Refresh fill them in.
    /// </summary>
    public UI_MainRankLadderBoard_Friend(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, int loopCount) : base(parent, alignOpt, marginx, marginy, loopCount)
    {
        CheckLastWeekRanking();
    }
    /// <summary>
    /// While true, Update counts down to m_rankingResetTime. Refresh turns it off when the
    /// remaining time is not positive, and nothing here turns it back on.
    /// </summary>
    bool mOnResetTimeMode = true;
    DateTime m_rankingResetTime = new DateTime(0);
    System.TimeSpan m_remainRankingResetTime = new System.TimeSpan(0);

    public override void ActionOpenAni()
    {
        // The scroll builds its friend rows in its own constructor, before MakeScroll and Refresh
        // run on it.
        m_Scroll = new UI_MainRankLadderBase_Friend_Scroll(this, TextureMgr.AlignOPT.LEFT_MID, 160, 26, 905, 405, 3.0f);

        m_Scroll.MakeScroll(this, TextureMgr.AlignOPT.LEFT_TOP, 1067, 97, 402);

        mFriendAddBtn = new UI_MainRankLadderBase_Friend_ADD(this, TextureMgr.AlignOPT.CENTER_TOP, 280, 10);
        m_Scroll.Refresh();
        base.ActionOpenAni();
    }

    public UI_MainRankLadderBase_Friend_Scroll m_Scroll;
    UI_MainRankLadderBase_Friend_ADD mFriendAddBtn;

    TexInfo m_InfoBG = TaiManager.Instance.GetInfo("tour_ranking_menu_subtitlebg");
    TexInfo m_PageBG2 = TaiManager.Instance.GetInfo("ios_img_tour_ranking_menu_titlebg");
    TexInfo m_timeBG = TaiManager.Instance.GetInfo("tour_ranking_title_time_bg");


    public override void Update(int timeElapsed)
    {
        if (mOnResetTimeMode)
        {
            // This goes negative once the reset time passes. CheckLastWeekRanking then fetches the
            // next reset time through Refresh, which restarts the countdown, or stops it if that
            // time is not in the future either.
            m_remainRankingResetTime = m_rankingResetTime - Singleton<TimeManager>.Instance.GetCurrentTime();

            if (m_remainRankingResetTime.Ticks <= 0)
            {
                CheckLastWeekRanking();
            }
        }
        base.Update(timeElapsed);
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);

        float SCALE = TextureMgr.Instance.SCALE;

        float x = mRect.x + 176.0f * SCALE;
        float y = mRect.y + 75 * SCALE;
        {

            TextureMgr.Instance.DrawInfo(m_PageBG2, mRect.center.x + -60 * SCALE, (mRect.y + 11.0f * SCALE),
                TextureMgr.AlignOPT.CENTER_TOP);

            TextureMgr.Instance.DrawInfo(m_InfoBG, mRect.center.x + -60 * SCALE, (mRect.y + 67 * SCALE),
                 TextureMgr.AlignOPT.CENTER_TOP);



            // For example, 5 h 3 min 9 s shows as 05:03:09. TotalHours is cast to int, so a span
            // past a day still shows total hours, such as 30:00:00.
            string remainedTime = string.Format("{0:00}:{1:00}:{2:00}", (int)m_remainRankingResetTime.TotalHours, 
                m_remainRankingResetTime.Minutes, m_remainRankingResetTime.Seconds);


            // Past 24 hours the localized text takes days, hours, minutes and seconds instead, so
            // 30 hours becomes Days 1 and Hours 6.
            if (m_remainRankingResetTime.TotalHours > 24.0f)
            {
                remainedTime = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1364"), m_remainRankingResetTime.Days,
                   m_remainRankingResetTime.Hours, m_remainRankingResetTime.Minutes, m_remainRankingResetTime.Seconds);
            }

            TextureMgr.Instance.DrawInfo(m_timeBG, mRect.x + 229 * SCALE, (mRect.y + 37 * SCALE),TextureMgr.AlignOPT.CENTER_MID);

            TextureMgr.Instance.DrawFont("font20", mRect.x + 229 * SCALE, (mRect.y + 27 * SCALE), Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1496"),
                Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.85f);

            TextureMgr.Instance.DrawFont("font20", mRect.x + 229 * SCALE, (mRect.y + 47 * SCALE), remainedTime,
                gs.gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f);


            // The first header is left-aligned at x; the others are centered at fixed offsets from
            // it.
            TextureMgr.Instance.DrawFont("font20", x, y, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1243"),
                Color.gray, TextureMgr.AlignOPT.LEFT_TOP, 0, 0.8f);

            TextureMgr.Instance.DrawFont("font20", x + 221 * SCALE, y, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1244"),
                Color.gray, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.8f);
            TextureMgr.Instance.DrawFont("font20", x + 459 * SCALE, y, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_231"),
                Color.gray, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.8f);
            TextureMgr.Instance.DrawFont("font20", x + 625 * SCALE, y, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_232"),
                Color.gray, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.8f);
            TextureMgr.Instance.DrawFont("font20", x + 794 * SCALE, y, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1499"),
                Color.gray, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.8f);


            // The add button is drawn after the header art so it sits on top.
            if (mFriendAddBtn != null)
            {
                mFriendAddBtn.Draw(mat);
            }

        }
    }

    public void CheckLastWeekRanking()
    {
        // All three must hold: not a guest login, the last-week ranking window is open at the
        // current time, and the network check succeeds. If LastWeekRankingTimePassesInGame is
        // already set, the flag is only cleared and the rank is not reloaded.
        if (!Singleton<LoginData>.Instance.IsGuestLogin() && Singleton<FriendRankingManager>.Instance.IsEnableLastWeekRankingWindow(Singleton<TimeManager>.Instance.GetCurrentTime())
        && Singleton<CNetwork>.Instance.IsConnect(20000))
        {
            if (Singleton<FriendRankingManager>.Instance.LastWeekRankingTimePassesInGame == false)
                Singleton<FriendManager>.Instance.InitMyRank();
            else
                Singleton<FriendRankingManager>.Instance.LastWeekRankingTimePassesInGame = false;
        }
        // This runs even when the checks fail, so the reset time is always fetched again.
        Refresh();
    }

    public override void Refresh()
    {
        base.Refresh();
        // Both values come from FriendRankingManager at the same current time; after this, Update
        // derives the remaining time from the stored reset time alone.
        m_rankingResetTime = Singleton<FriendRankingManager>.Instance.GetRankingResetTime(Singleton<TimeManager>.Instance.GetCurrentTime());
        m_remainRankingResetTime = Singleton<FriendRankingManager>.Instance.GetRemainRankingResetTime(Singleton<TimeManager>.Instance.GetCurrentTime());

        if (m_remainRankingResetTime.Ticks <= 0)
            mOnResetTimeMode = false;

    }

    public override void onDestroy()
    {
        DestroyAll();
        base.onDestroy();

    }
}


/// <summary>
/// Add-friend button. Whether the new mark shows is copied from CommunityMgr.NewNotice once, when
/// the button is built. A guest who clicks is sent to the hub join window instead of the base
/// click.
/// </summary>
public class UI_MainRankLadderBase_Friend_ADD : Gui2ImgTextBtn
{
    public UI_MainRankLadderBase_Friend_ADD(GuiControl parent,TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
        :base(parent,"toggle","toggle","TEXT","font20", Color.black, alignOpt, marginx, marginy, ConstEHeader.EHTYPE.UI_RECT_BUTTON, 0.8f)
    {                       
        InitDrawNewMark(Gui2ImgBtn.eNEW_MARK_STATE.NEW_MARK_ANI, new Vector2(mRect.x + 210 * TextureMgr.Instance.SCALE, mRect.y + 26 * TextureMgr.Instance.SCALE));
        mDrawNewMark = Singleton<CommunityMgr>.Instance.NewNotice;
        mBtnText = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2333");
    }
    public override void ClickAction()
    {
        if (Singleton<LoginData>.Instance.IsGuestLogin())
        {
            Singleton<HubJoinInductionManager>.Instance.OpenHubJoinWindow();
            return;            
        }

        base.ClickAction();
    }
}





//친구 목록 스크롤.
public class UI_MainRankLadderBase_Friend_Scroll : GuiListCtrl
{
    /// <summary>
    /// CreateFriendList returns early while any child exists, so a rebuild must go through
    /// ResetFriendList, which clears the children first.
    /// </summary>
    public UI_MainRankLadderBase_Friend_Scroll(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey, float gap)
        : base(parent, alignOpt, marginx, marginy, sizex, sizey, gap)
    {
        ResetFriendList();
    }

    public void ResetFriendList()
    {
        DeleteAllChild();
        CreateFriendList();
    }

    /// <summary>
    /// Rebuilds the rows, then scrolls by idx row heights. An idx past the end is clamped to the
    /// last entry, so idx 12 with 10 ranked friends scrolls by 9 rows.
    /// </summary>
    public void ResetFriendList(int idx)
    {
        DeleteAllChild();
        CreateFriendList();

        int count = Singleton<FriendManager>.Instance.GetMyFriendsForRank().Count;
        if (idx >= count)
            idx = (count - 1);
        mPosMgr.SetPos(LineHeight * idx * -1);
    }

    public void CreateFriendList()
    {
        // Guests get no rows; the join prompt opens instead.
        if (Singleton<LoginData>.Instance.IsGuestLogin())
        {
            Singleton<HubJoinInductionManager>.Instance.OpenHubJoinWindow();
            return;
        }

        if (mChildren.Count > 0)
        {
            return;
        }

        int index = 0;

        List<FriendData> friendsList = Singleton<FriendManager>.Instance.GetMyFriendsForRank();

        // i walks the source list while idx is the next display rank. Friends found in
        // DeletedFriendMgr get no row and no rank, and later friends close the gap: if the second
        // of five friends is deleted, ranks run 1 to 4.
        for (int i = 0, idx = 1; i < friendsList.Count; i++)
        {
            FriendData friend = friendsList[i];
            if (friend != null)
            {
                if (!Singleton<DeletedFriendMgr>.Instance.Contains(friend.uid))
                {
                    friend.rank = idx++;

                    new UI_MainRankLadderBase_Friend_Info(this, friend, true);
                }

                // 본인을 찾아 가운데 위치 조정.
                if (friend.strUserNick == Singleton<RoomManager>.Instance.MyPlayer.m_strNick)
                {
                    // idx has already moved past the player's own rank, so this is own rank minus
                    // 3. Rank 7 gives an offset of 4 rows; ranks 1 to 3 clamp to 0.
                    index = idx - 4;
                    if (index < 0)
                        index = 0;
                }
            }
        }

        // The add-friend row is appended after the ranked rows only while GetMyFriends, not the
        // ranked list, holds fewer than 99 entries.
        if (!Singleton<LoginData>.Instance.IsGuestLogin() && Singleton<FriendManager>.Instance.GetMyFriends.Count < 99)
            new UI_MainFriendAdd(this);

        // index stays 0 when the player's nickname is not in the list, so no scroll is applied.
        mPosMgr.SetPos(LineHeight * index * -1);

        FriendData _friend = Singleton<FriendManager>.Instance.SelectData;
    }
}
