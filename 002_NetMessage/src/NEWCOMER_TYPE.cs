/// <summary>
/// The beginner guides: the shot guide, the green guide and the max-distance limit.
/// </summary>
public enum NEWCOMER_TYPE
{
    NEWCOMER_TYPE_SHOT_GUIDE = 0,
    NEWCOMER_TYPE_GREEN_GUIDE,
    NEWCOMER_TYPE_MAX_DIST,
    NEWCOMER_TYPE_END,
}
