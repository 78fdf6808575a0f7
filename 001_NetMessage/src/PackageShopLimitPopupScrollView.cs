/*
 * Fills the package contents popup list from either an in-app purchase or a shop goods entry. It
 * uses prefab 0 for item rows and prefab 1 for the lucky-pack notice. An in-app purchase gets one
 * row per plus item that isn't PLUS_NONE. A goods entry gets an optional bonus row, then rows for
 * its packaged goods, reordered around the notice when it is a lucky pack.
 */
using System.Collections.Generic;
using NetMessage;
using UnityEngine;

public class PackageShopLimitPopupScrollView : InfinityScrollViewController {
    public bool mIsLuckyPack = false;
    public int mLuckyItemCnt = 0;
    public InAppData mInapp;
    public GoodsBase mGoods;

    public override void AddChild()
    {
        if(mInapp != null)
        {
            for (int i = 0; i < mInapp._lstPlusItem.Count; i++)
            {
                if (mInapp._lstPlusItem[i]._plusType != ePLUS_TYPE.PLUS_NONE)
                    m_InfinityScrollView.AddChild(m_InfinityScrollView.m_Prefabs[0].gameObject, mInapp, mInapp._lstPlusItem[i]);
            }
        }

        if (mGoods != null)
        {
            // Item List
            if (mGoods.GetPlusItem(2)._plusType != ePLUS_TYPE.PLUS_NONE)
                m_InfinityScrollView.AddChild(m_InfinityScrollView.m_Prefabs[0].gameObject, mGoods, PackageItemCell.eCellType.BONUS);

            // Goods IDs that have no goods entry, or whose item isn't known, are dropped, so the
            // counts below refer to the filtered list.
            List<GoodsBase> lstGoods = new List<GoodsBase>();
            for (int i = 0; i < mGoods.m_iPackage.Length; i++)
            {
                GoodsBase goods = Singleton<GoodsManager>.Instance.GetGoods((int)mGoods.m_iPackage[i]);
                if (goods == null)
                    continue;
                ItemBase item = Singleton<ItemManager>.Instance.GetItem(goods.m_Item.m_iID);
                if (item == null)
                    continue;

                lstGoods.Add(goods);
            }

            int iItemCount = lstGoods.Count;
            // Lucky-pack order: with 5 valid goods and mLuckyItemCnt 2, rows go goods 2 to 4, then
            // the notice, then goods 0 to 1. If mLuckyItemCnt is 5 or more, the notice comes
            // first, followed by all 5.
            if (mIsLuckyPack == false)
                iItemCount = lstGoods.Count;
            else
            {
                if (mLuckyItemCnt < lstGoods.Count)
                {
                    iItemCount = (int)mLuckyItemCnt;

                    for (int i = iItemCount; i < lstGoods.Count; i++)
                    {
                        m_InfinityScrollView.AddChild(m_InfinityScrollView.m_Prefabs[0].gameObject, lstGoods[i], PackageItemCell.eCellType.NONE);
                    }
                }
                int maxGroupCount = Singleton<PackageExpansionManager>.Instance.GetMaxLuckyPackGroupCount(mGoods.m_iGoodsID);
                m_InfinityScrollView.AddChild(m_InfinityScrollView.m_Prefabs[1].gameObject, string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("Luckypack_Notice01"), maxGroupCount));
            }

            for (int i = 0; i < iItemCount; i++)
                m_InfinityScrollView.AddChild(m_InfinityScrollView.m_Prefabs[0].gameObject, lstGoods[i], PackageItemCell.eCellType.NONE);
        }
    }

    /// <summary>
    /// Sends DestroyItemDescription up the hierarchy so an open item description closes when the
    /// list is dragged.
    /// </summary>
    public void OnDrag()
    {
        SendMessageUpwards("DestroyItemDescription");
    }
}
