/// <summary>
/// Kinds of friend info: base, record, trophy, or none.
/// </summary>
public enum FriendsInfoType
{
	BASE_INFO,
	RECORD_INFO,
	TROPHYINFO,
	NONE
}
