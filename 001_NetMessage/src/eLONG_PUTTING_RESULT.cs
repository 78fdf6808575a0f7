/// <summary>
/// Long putting outcomes: success, failed, none, with MAX after them.
/// </summary>
public enum eLONG_PUTTING_RESULT
{
	SUCCESS,
	FAILED,
	NONE,
	MAX
}
