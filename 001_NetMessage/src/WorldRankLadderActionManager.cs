/*
 * Singleton holding the ladder scroll view and its state; Refresh forwards to the scroll only when
 * one is assigned.
 */
using UnityEngine;
using gs;

public class WorldRankLadderActionManager : Singleton<WorldRankLadderActionManager>
{
    public UI_WorldRankLadderScroll scroll;
    public bool m_bMore;
    public WORLDRANK_RANK_WEEK m_eRankWeek;

    public void Refresh()
    {
        if (scroll == null) return;
        scroll.Refresh();
    }
}
