/// <summary>
/// Which week the world championship ladder shows.
/// </summary>
public enum WORLDRANK_RANK_WEEK
{
    WORLDRANK_RANK_WEEK_FRIST = 0,
    WORLDRANK_RANK_WEEK_CURRENT = 0,
    WORLDRANK_RANK_WEEK_LAST = 1,
}
