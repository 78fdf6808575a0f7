using System.Collections.Generic;

/// <summary>
/// The friends of a sign-in service who can be invited to the game, one row each.
/// </summary>
public class GameInviteScrollViewController : InfinityScrollViewController
{
    public enum eScrollViewType
    {
        FACEBOOK,
        HIVE,
    }

    public eScrollViewType m_ScrollViewType;

    private List<FriendHubData> m_Data = new List<FriendHubData>();
    public List<FriendHubData> Data
    {
        get { return m_Data; }
        set
        {
            m_Data = value;
            m_DataCount = m_Data.Count;
        }
    }

    /// <summary>
    /// A row gets the friend and the service the list is for.
    /// </summary>
    public override void AddChild()
    {
        for (int i = 0; i < m_Data.Count; ++i)
            m_InfinityScrollView.AddChild(m_InfinityScrollView.m_Prefabs[0].gameObject, m_Data[i], m_ScrollViewType);
    }
}
