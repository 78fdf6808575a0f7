/*
 * Fills the infinite scroll view with one row per daily mission from DailyMissionMgr's sorted
 * dictionary, group by group, using the first prefab. DAILY_LOGIN missions get no row of their
 * own.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// file :  DailyScrollView.cs
/// data:   2015-09-25
/// desc:   Daily Mission을 위한 스크롤 뷰
/// </summary>
public class DailyScrollViewController : InfinityScrollViewController 
{
    public override void AddChild()
    {
        gs.MultiSortedDictionary<int, DailyMissionSet> TotalDic = Singleton<DailyMissionMgr>.Instance.GetDailyMissionDic();

        List<DailyMissionSet> ListData = TotalDic.GetFirstData(); 
        while (ListData != null)
        {
            foreach (DailyMissionSet item in ListData)
            {
                if(item.mMissionType == gs.eMissionType.DAILY_LOGIN)
                    continue;

                m_InfinityScrollView.AddChild(m_InfinityScrollView.m_Prefabs[0].gameObject, item);
            }
            ListData = TotalDic.GetNextData();
        }   
    }
}
