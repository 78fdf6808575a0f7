/*
 * Feeds the competition list to an infinity scroll view. The Data setter stores the matches and
 * keeps m_DataCount equal to their count, and AddChild turns each match into a row, choosing the
 * cell prefab by host type.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using gs;
using NetMessage;

public class UI_CustomConpetitionScrollView : InfinityScrollViewController
{
    List<NetMessage.CUSTOM_MATCH_INFO> m_Data = new List<NetMessage.CUSTOM_MATCH_INFO>();
    public List<NetMessage.CUSTOM_MATCH_INFO> Data
    {
        get { return m_Data; }
        set
        {
            m_Data = value;
            m_DataCount = m_Data.Count;
        }
    }

    public override void AddChild()
    {
        for (int i=0; i<m_Data.Count; i++)
        {            
            // Host type 1 rows use prefab 1 and need system data for their tournament; host type 2
            // rows use prefab 0 and need player data. Rows missing their data, or with any other
            // host type, get no cell. Each cell receives its match as the only item of its data
            // array.
            if(m_Data[i].matchHostType == 1)
            {
                CustomConpetitionSystemOpenControlData systemData = CustomConpetitionMgr.Instance.GetSystemGameTypeData(m_Data[i].tournamentId);
                if (systemData == null)
                {
                    continue;
                }

                m_InfinityScrollView.AddChild(m_InfinityScrollView.m_Prefabs[1].gameObject, new object[] { m_Data[i] });
            }
            
            if(m_Data[i].matchHostType == 2)
            {
                CustomConpetitionUserOpenControlData userData = CustomConpetitionMgr.Instance.GetUserGameTypeData(m_Data[i].tournamentId);
                if (userData == null)
                {
                    continue;
                }

                m_InfinityScrollView.AddChild(m_InfinityScrollView.m_Prefabs[0].gameObject, new object[] { m_Data[i] });
            }
        }
    }
}
