/*
 * Fills the account popup list from ShopFirstInAppManager's item list. Each entry that is not null
 * and has a positive InappShopID gets one prefab cell, together with its position in the list.
 */
using UnityEngine;

public class PackageShopAccountPopupScrollView : InfinityScrollViewController 
{
	public override void AddChild()
	{
		ShopFirstInAppData Data = Singleton<ShopFirstInAppManager>.Instance.GetShopFirstInAppData ();
		if (null != Data)
		{
			for (int i = 0; i < Data.ItemList.Count; ++i)
			{
				if (null != Data.ItemList[i])
				{
					if (0 < Data.ItemList[i].InappShopID)
					{
						// The index passed is the position in ItemList, not a count of cells
						// added. Skipped entries therefore don't shift the styles that later cells
						// pick by index.
						m_InfinityScrollView.AddChild(m_InfinityScrollView.m_Prefabs[0].gameObject, Data.ItemList[i], i);
					}
				}
			}
		}
	}
	/// <summary>
	/// Comparison that orders items by InappShopID, lowest first. Equal IDs compare as 0.
	/// </summary>
	private int ShopFirstInAppSort(ShopFirstInAppInfo x, ShopFirstInAppInfo y)
	{
		if (x.InappShopID < y.InappShopID)
		{
			return -1;
		}
		else if (x.InappShopID > y.InappShopID)
		{
			return 1;
		}
		else
		{
			return 0;
		}
	}
}
