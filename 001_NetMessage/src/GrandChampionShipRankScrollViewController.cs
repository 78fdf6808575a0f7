/*
 * Fills an infinity scroll view with championship ranking rows for the match type held in type.
 * AddChild takes the regular or the final rank dictionary from GrandChampionShipManager. It adds
 * one cell per entry from the first prefab, with the entry as its data, and shows the
 * empty-ranking label only when that dictionary has no entries.
 */
using UnityEngine;

public class GrandChampionShipRankScrollViewController :InfinityScrollViewController
{
    public GrandChampionShipMatchInfo.eMatchType type;

    public UIText m_EmptyRank;
    public override void AddChild()
    {
        // Any other match type adds nothing and leaves the empty label as it was.
        switch(type)
        {
            case GrandChampionShipMatchInfo.eMatchType.NORMAL:
                {
                    foreach (var iter in Singleton<GrandChampionShipManager>.Instance.ReserveRankDic)
                    {
                        // Cells are added in the dictionary's enumeration order.
                        m_InfinityScrollView.AddChild(m_InfinityScrollView.m_Prefabs[0].gameObject,iter.Value);
                    }

                    if (Singleton<GrandChampionShipManager>.Instance.ReserveRankDic.Count == 0)
                    {
                        m_EmptyRank.gameObject.SetActive(true);
                    }
                    else
                    {
                        m_EmptyRank.gameObject.SetActive(false);
                    }
                }
                break;
            case GrandChampionShipMatchInfo.eMatchType.FINAL:
                {
                    foreach (var iter in Singleton<GrandChampionShipManager>.Instance.FinalRankDic)
                    {
                        m_InfinityScrollView.AddChild(m_InfinityScrollView.m_Prefabs[0].gameObject,iter.Value);
                    }

                    if (Singleton<GrandChampionShipManager>.Instance.FinalRankDic.Count == 0)
                    {
                        m_EmptyRank.gameObject.SetActive(true);
                    }
                    else
                    {
                        m_EmptyRank.gameObject.SetActive(false);
                    }

                }
                break;
        }
    }
}
