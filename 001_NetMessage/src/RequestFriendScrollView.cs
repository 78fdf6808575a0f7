/// <summary>
/// The friend requests received, one row each (rows as in FriendListScrollView).
/// </summary>
public class RequestFriendScrollView : FriendListScrollView
{
}
