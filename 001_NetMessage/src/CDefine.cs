/// <summary>
/// Fixed course numbers the practice screens name.
/// </summary>
public class CDefine
{
	public enum Course
	{
		// the first course, played by day
		Day = 0,
	}
}
