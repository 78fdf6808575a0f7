/// <summary>
/// Which tour ranking the ranking screen shows (round, trial or month) and which tab is open.
/// </summary>
public class TourRankingMgr : Singleton<TourRankingMgr>
{
    public enum eRankState
    {
        RANKING_ROUND,
        RANKING_TRIAL,
        RANKING_MONTHLY,
        RANKING_MAX,
    }

    public enum eState
    {
        RANKING_NORMAL,
    }

    public eRankState RankState = eRankState.RANKING_ROUND;
    public eState m_tapState = eState.RANKING_NORMAL;
}
