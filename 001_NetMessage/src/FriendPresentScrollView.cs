/// <summary>
/// The friends who sent a present, one row each (rows as in FriendListScrollView).
/// </summary>
public class FriendPresentScrollView : FriendListScrollView
{
}
