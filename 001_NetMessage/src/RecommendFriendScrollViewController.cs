/// <summary>
/// The recommended friends, one row each (rows as in FriendListScrollView).
/// </summary>
public class RecommendFriendScrollViewController : FriendListScrollView
{
}
