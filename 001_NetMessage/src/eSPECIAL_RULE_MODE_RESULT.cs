/// <summary>
/// The result of one round of a long putting or near pin hole.
/// </summary>
public enum eSPECIAL_RULE_MODE_RESULT
{
	NONE,
	SUCCESS,
	FAILED,
}
