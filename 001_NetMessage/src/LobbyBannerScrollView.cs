/*
 * Fills the infinity scroll view with the banners LobbyBannerMgr selects, capped at mMaxPage, and
 * keeps the shown banners for lookup through GetList and GetListCount.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using gs;
using DG.Tweening;
using System.Collections.Generic;

public class LobbyBannerScrollView : InfinityScrollViewController
{
    private int m_ListCnt = 0;

    private List<LobbyBannerSet> mShowList = new List<LobbyBannerSet>();
    
    public override void AddChild()
    {
        mShowList.Clear();
        List<LobbyBannerSet> list = Singleton<LobbyBannerMgr>.Instance.GetLobbyBannerShowList();
        // Keeps the first entries, which hold the lowest priorities: with 5 banners and mMaxPage
        // 3, three are shown.
        if (list.Count > Singleton<LobbyBannerMgr>.Instance.mMaxPage)
        {
            m_ListCnt = Singleton<LobbyBannerMgr>.Instance.mMaxPage;
        }
        else
        {
            m_ListCnt = list.Count;
        }

        for (int i = 0; i < m_ListCnt; i++)
        {
            mShowList.Add(list[i]);
            m_InfinityScrollView.AddChild(m_InfinityScrollView.m_Prefabs[0].gameObject, list[i]);
        }
    }

    public List<LobbyBannerSet> GetList()
    {
        return mShowList;
    }

    public int GetListCount()
    {
        return m_ListCnt;
    }
}
