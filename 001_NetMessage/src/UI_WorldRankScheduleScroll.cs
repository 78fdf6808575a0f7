/*
 * Builds a vertical scroll of competition rows filtered by the chosen tab state. SetState stores
 * the state and calls Refresh, which destroys the current rows, gets the filtered list from
 * GetList sorted by start time, and creates one row per competition. Each row keeps its
 * competition, draws its title and start and end times, and adds a bookmark toggle on its right
 * edge. RefreshBook rebuilds only while the bookmark tab is showing.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The world rank schedule: one row per competition, in start order, of the state chosen on the
/// tabs (all, running, coming, bookmarked). RefreshBook rebuilds the bookmarked list after a
/// bookmark is removed.
/// </summary>
public class UI_WorldRankScheduleScroll : GuiScrollY_EX2
{
    public enum eState
    {
        CONDITION_ALL,
        CONDITION_PROGRESS,
        CONDITION_NEXT,
        CONDITION_BOOKMARK,
    }

    public const float ROW_HEIGHT = 90f;
    public eState m_eState = eState.CONDITION_ALL;

    public UI_WorldRankScheduleScroll(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey)
        : base(parent, alignOpt, marginx, marginy, sizex, sizey, ROW_HEIGHT)
    {
        Refresh();
    }

    public void SetState(eState state)
    {
        m_eState = state;
        Refresh();
    }

    /// <summary>
    /// The competitions of a state, in start order.
    /// </summary>
    public static List<WorldRankConpetitionInfo> GetList(eState state)
    {
        WorldRankManager mgr = Singleton<WorldRankManager>.Instance;
        List<WorldRankConpetitionInfo> list;
        switch (state)
        {
            case eState.CONDITION_PROGRESS: list = mgr.GetProgressConpetition(); break;
            case eState.CONDITION_NEXT: list = mgr.GetNextConpetition(); break;
            default:
                // The ALL and BOOKMARK states both land here; the dictionary's values are copied
                // into a new list, so RemoveAll and Sort do not change the manager's dictionary.
                list = new List<WorldRankConpetitionInfo>(mgr.CompetitionDic.Values);
                if (state == eState.CONDITION_BOOKMARK)
                    list.RemoveAll(rx => !rx.m_bBookMark);
                break;
        }
        // Only start time is compared, and List.Sort is unstable, so competitions with equal start
        // times have no fixed order between them.
        list.Sort((a, b) => a.m_StartTime.CompareTo(b.m_StartTime));
        return list;
    }

    public void Refresh()
    {
        // A copy is iterated so that destroying rows cannot break the enumeration if it changes
        // mChildren.
        foreach (GuiControl child in new List<GuiControl>(mChildren))
            if (child != null)
                child.Destroy(false);

        List<WorldRankConpetitionInfo> list = GetList(m_eState);
        // Row i is placed at i * ROW_HEIGHT; for example, the third row (i = 2) starts at y = 180.
        for (int i = 0; i < list.Count; i++)
            new UI_WorldRankScheduleInfoBase(this, i * ROW_HEIGHT, list[i]);
        AlignChild();
    }

    public void RefreshBook()
    {
        if (m_eState == eState.CONDITION_BOOKMARK)
            Refresh();
    }
}

/// <summary>
/// One competition row of the schedule: its name, start and end times and its bookmark toggle.
/// </summary>
public class UI_WorldRankScheduleInfoBase : GuiControl
{
    public WorldRankConpetitionInfo m_Conpetition;

    public UI_WorldRankScheduleInfoBase(GuiControl parent, float y, WorldRankConpetitionInfo conpetition)
    {
        m_Conpetition = conpetition;
        // The height is ROW_HEIGHT, the same spacing Refresh uses to place the rows.
        Init(parent, TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.LEFT_TOP, 0, y, parent.ControlRt.width / SCALE, UI_WorldRankScheduleScroll.ROW_HEIGHT));
        new UI_WorldRankScheduleBookMark(this, "ios_btn_bookmark_off", "ios_btn_bookmark_on", TextureMgr.AlignOPT.RIGHT_MID, -20, 0, ConstEHeader.EHTYPE.ePOPUP_WORLDRANK, conpetition);
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);
        if (m_Conpetition == null)
            return;
        TextureMgr.Instance.DrawFont("font20", mRect.x + 20 * SCALE, mRect.y + 25 * SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText(m_Conpetition.m_strTitleName, false), Color.white, TextureMgr.AlignOPT.LEFT_MID);
        // Both times are shown as month/day and 24-hour hour:minute.
        TextureMgr.Instance.DrawFont("font20", mRect.x + 20 * SCALE, mRect.y + 60 * SCALE, string.Format("{0:MM/dd HH:mm} ~ {1:MM/dd HH:mm}", m_Conpetition.m_StartTime, m_Conpetition.m_EndTime), Color.white, TextureMgr.AlignOPT.LEFT_MID);
    }
}
