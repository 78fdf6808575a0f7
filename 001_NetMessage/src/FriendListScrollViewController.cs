/// <summary>
/// The friends to send a mail to, one row each (rows as in FriendListScrollView).
/// </summary>
public class FriendListScrollViewController : FriendListScrollView
{
}
