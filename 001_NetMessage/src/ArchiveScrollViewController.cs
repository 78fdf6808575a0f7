/*
 * Fills the infinite scroll view with one cell per archive entry. Entries come from the list
 * ArchiveManager returns for CompleteArchive, read group by group in sorted order, and every row
 * uses the first prefab.
 */
using UnityEngine;
using System.Collections.Generic;

public class ArchiveScrollViewController : InfinityScrollViewController 
{
    public bool CompleteArchive = false;        // 완료 여부에 따른 표시

    public override void AddChild()
    {
        gs.MultiSortedDictionary<int, ArchiveData> TotalDic = Singleton<ArchiveManager>.Instance.GetArchiveList(CompleteArchive);

        List<ArchiveData> ListData = TotalDic.GetFirstData();
        while (ListData != null)
        {
            foreach (ArchiveData item in ListData)
            {
                m_InfinityScrollView.AddChild(m_InfinityScrollView.m_Prefabs[0].gameObject, item);
            }
            ListData = TotalDic.GetNextData();
        }       
    }
}
