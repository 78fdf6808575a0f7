using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The trophy room's list (uGUI): the trophies the filter keeps (TrophyMgr.GetTrophyList), in the
/// trophy order.
/// </summary>
public class UI_TrophyRoom_List : MonoBehaviour
{
    private List<TrophyBase> m_Trophies = new List<TrophyBase>();

    public List<TrophyBase> Trophies
    {
        get { return m_Trophies; }
    }

    public void FilteringList(gs.TROPHY_LIST_FILTER filter)
    {
        List<TrophyBase> list = Singleton<TrophyMgr>.Instance.GetTrophyList(filter);
        m_Trophies = list != null ? list : new List<TrophyBase>();
    }
}
