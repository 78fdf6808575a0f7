/*
 * Fills the package scroll view with PackageComponentCell rows from the assigned mInapp or mGoods.
 * Each row uses prefab 0 and passes arguments in the order SetData expects.
 */
using UnityEngine;

public class PackageComponentScrollView : InfinityScrollViewController
{
	public InAppData mInapp;
	public GoodsBase mGoods;

	public override void AddChild()
	{
		if (mInapp != null)
		{
			for (int i = 0; i < mInapp._lstPlusItem.Count; i++)
			{
				// Plus items of type NONE or count 0 get no row.
				if (mInapp._lstPlusItem[i]._plusType != NetMessage.ePLUS_TYPE.NONE &&
				    mInapp._lstPlusItem[i]._nPlusCount != 0)
				{
					m_InfinityScrollView.AddChild(m_InfinityScrollView.m_Prefabs[0].gameObject, mInapp, mInapp._lstPlusItem[i]);
				}
			}
		}

		if (mGoods != null)
		{
			if (mGoods.GetPlusItem(2)._plusType != NetMessage.ePLUS_TYPE.NONE)
			{
				// The bonus row is added before the package contents.
				m_InfinityScrollView.AddChild(m_InfinityScrollView.m_Prefabs[0].gameObject, mGoods, PackageItemCell.eCellType.BONUS);
			}

			for (int i = 0; i < mGoods.m_iPackage.Length; i++)
			{
				// Entries whose goods or item can't be found are skipped without a row.
				GoodsBase goods = Singleton<GoodsManager>.Instance.GetGoods(mGoods.m_iPackage[i]);
				if (goods == null)
					continue;

				ItemBase item = Singleton<ItemManager>.Instance.GetItem(goods.m_Item.m_iID);
				if (item == null)
					continue;

				m_InfinityScrollView.AddChild(m_InfinityScrollView.m_Prefabs[0].gameObject, goods, PackageItemCell.eCellType.NONE);
			}
		}
	}

	public void OnDrag()
	{
		SendMessageUpwards("DestroyItemDescription");
	}
}
