/// <summary>
/// Kinds of world-career missions; WorldCareerManager checks each with CHECK_&lt;kind&gt;_MISSION.
/// </summary>
public enum eWORLD_CAREER_MISSION_TYPE
{
    HOLE_OUT,
    NEARPIN_BEST,
    NEARPIN_SCORE,
    STROKE_WIN,
    SCORE,
    PUTTING_SCORE,
    PUTTING_HOLEIN,
    RANK,
}
