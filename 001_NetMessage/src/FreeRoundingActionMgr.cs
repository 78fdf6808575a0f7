/// <summary>
/// The practice round being played: its course and tee (the star record is kept for them).
/// </summary>
public class FreeRoundingActionMgr : Singleton<FreeRoundingActionMgr>
{
	public CCourseIndexEntity mSelectCourseEntity = null;
	public int mSelectTeePos = 1;
}
