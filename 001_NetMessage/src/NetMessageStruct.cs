/// <summary>
/// Record message types; CourseRecord adds two integer fields, par3Hole and playCount.
/// </summary>
public class PersonalRecord : NetMessage.GAME_RECORD
{
}
public class CourseRecord : NetMessage.COURSE_RECORD
{
	public int par3Hole;

	public int playCount;
}
