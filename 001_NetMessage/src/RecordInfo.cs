/// <summary>
/// One course row of the friend info page: the course and whether the page shows it.
/// </summary>
public class RecordInfo
{
	public int mCourseIndex;
	public bool mActive;

	public RecordInfo(int courseIndex, bool active)
	{
		mCourseIndex = courseIndex;
		mActive = active;
	}
}
