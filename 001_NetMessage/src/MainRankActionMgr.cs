/// <summary>
/// The lobby's ranking screen: which ranking it shows (the lobby button turns through the first
/// three), the screen and its board while open.
/// </summary>
public class MainRankActionMgr : Singleton<MainRankActionMgr>
{
    public enum eState
    {
        // the order of the ranking screen's tabs
        MAIN_RANKING_PVP = 0,
        MAIN_RANKING_TOUR,
        MAIN_RANKING_WR,
        MAIN_RANKING_GUILD_WAR,
        MAIN_RANKING_GUILD,
        // the friends' board, which the top menu's ranking button opens (no tab of its own)
        MAIN_RANKING_FRIEND,
        MAIN_RANKING_MAX,
    }

    public eState mState = eState.MAIN_RANKING_PVP;

    public bool IsMainRank = false;

    public UI_MainRank m_UI_MainRank = null;

    public UI_RightBorder1 m_UI_RightBorder = null;
}
