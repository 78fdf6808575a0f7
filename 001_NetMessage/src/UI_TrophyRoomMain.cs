using UnityEngine;

/// <summary>
/// The trophy room (uGUI): the list of the player's trophies under the saved filter and the chosen
/// trophy shown large (the list's first when none is chosen). The trophy answers refresh it.
/// </summary>
public class UI_TrophyRoomMain : UIBase
{
    public UI_TrophyRoom_List m_UI_TrophyRoom_List;

    private TrophyBase m_SelectedTrophy;
    private TrophyBase m_MainTrophy;

    public TrophyBase SelectedTrophy
    {
        get { return m_SelectedTrophy; }
        set { m_SelectedTrophy = value; }
    }

    /// <summary>The trophy shown large.</summary>
    public TrophyBase MainTrophy
    {
        get { return m_MainTrophy; }
    }

    public override void OnEnter()
    {
        base.OnEnter();
        if (m_UI_TrophyRoom_List == null)
        {
            m_UI_TrophyRoom_List = gameObject.AddComponent<UI_TrophyRoom_List>();
        }
        Singleton<TrophyMgr>.Instance.LoadFile_TrophyFilter();
        OnReflesh();
    }

    public override void OnReflesh()
    {
        base.OnReflesh();
        m_UI_TrophyRoom_List.FilteringList(Singleton<TrophyMgr>.Instance.mTrophyListFilter);
        SetMainTrophy();
    }

    public void SetMainTrophy()
    {
        if (m_SelectedTrophy != null && m_UI_TrophyRoom_List.Trophies.Contains(m_SelectedTrophy))
        {
            m_MainTrophy = m_SelectedTrophy;
        }
        else
        {
            m_MainTrophy = m_UI_TrophyRoom_List.Trophies.Count > 0 ? m_UI_TrophyRoom_List.Trophies[0] : null;
        }
    }
}
