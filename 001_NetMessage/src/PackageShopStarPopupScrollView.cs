/*
 * Adds one cell per bonus in-app item. The count runs down to 1, so list entries are added in
 * reverse order, each with its 1-based position as the second data value.
 */
using UnityEngine;
using UnityEngine.UI;

public class PackageShopStarPopupScrollView : InfinityScrollViewController
{
    public override void AddChild()
    {
        for (int i = Singleton<InappBonusMgr>.Instance.BonusInappItemCount; i > 0; i--)
        {
            BonusItemData bonusItemData = Singleton<InappBonusMgr>.Instance.GetBonusItemData();

            if (bonusItemData != null)
            {
                BonusItemInfo bonusItemInfo = bonusItemData.bonusItemList[i - 1];

                m_InfinityScrollView.AddChild(m_InfinityScrollView.m_Prefabs[0].gameObject, new object[] { bonusItemInfo, i }); 
            }
        }
    }
}
