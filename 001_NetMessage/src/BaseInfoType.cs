/// <summary>
/// The kinds of row on the friend info base page; FriendInfoScript reads them as
/// "BASE_INFO_" + Info_Type.
/// </summary>
public enum BaseInfoType
{
    NONE,
}
