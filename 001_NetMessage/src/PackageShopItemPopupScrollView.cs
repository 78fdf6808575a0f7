/*
 * Builds the content list for the package popup from mGoods. It adds an optional bonus cell, then
 * one cell for every packaged goods whose goods and item both resolve. Lucky packs also get a
 * notice cell from prefab 1 that shows the pack's maximum group count. Dragging the list asks the
 * parent objects to close any open item description.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PackageShopItemPopupScrollView : InfinityScrollViewController
{

    //저장된 개수 이상으로 사용하는 경우 라벨 사용
    public bool mIsLuckyPack = false;
    public int mLuckyItemCnt = 0;
    public GoodsBase mGoods;

    /// <summary>
    /// singpack, package 다 포함합니다
    /// </summary>
	public override void AddChild()
	{
		List<GoodsBase> t_mList = new List<GoodsBase>();

        // A bonus cell is added first only when slot 2 holds a plus item of some type other than
        // ePLUS_NONE.
        if (mGoods.GetPlusItem(2)._plusType != NetMessage.ePLUS_TYPE.ePLUS_NONE)
        {
            m_InfinityScrollView.AddChild(m_InfinityScrollView.m_Prefabs[0].gameObject,
                new object[] { mGoods, PackageItemCell.eCellType.BONUS });
        }

		for (int i = 0 ; i < mGoods.m_iPackage.Length ; i++)
		{
			GoodsBase goods = Singleton<GoodsManager>.Instance.GetGoods( mGoods.m_iPackage[i]);
			
			if( goods == null) continue;
			
			// Goods whose item is not found in ItemManager are left out, so the list can be
			// shorter than m_iPackage.
			ItemBase item = Singleton<ItemManager>.Instance.GetItem( goods.m_Item.m_iID);
			
			if( item == null) continue;
			
			t_mList.Add( goods);
		}

        int loopCount = t_mList.Count;
        if(mIsLuckyPack)
        {
            //루키팩의 경우 라벨을 넣어야 되서 숫자만큼 못 돌 수도 아이템이 부족해서 새로 세팅
            if (mLuckyItemCnt < t_mList.Count)
            {
                loopCount = mLuckyItemCnt;

                for (int i = mLuckyItemCnt; i < t_mList.Count; i++)
                {
                    m_InfinityScrollView.AddChild(m_InfinityScrollView.m_Prefabs[0].gameObject,
                        new object[] { t_mList[i], PackageItemCell.eCellType.NONE });
                }
            }
            
            int t_iMaxPackageCount = Singleton<PackageExpansionManager>.Instance.GetMaxLuckyPackGroupCount(mGoods.m_iGoodsID);
            m_InfinityScrollView.AddChild(m_InfinityScrollView.m_Prefabs[1].gameObject, 
                new object[]{ string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("Luckypack_Notice01"), t_iMaxPackageCount) });

            
        }
        

        for (int i = 0; i < loopCount; i++)
        {
            m_InfinityScrollView.AddChild(m_InfinityScrollView.m_Prefabs[0].gameObject,
                new object[] { t_mList[i], PackageItemCell.eCellType.NONE });
        }
	}

    public void OnDrag()
    {
        // SendMessageUpwards runs DestroyItemDescription on this object and its parents, so
        // dragging the list closes an open item description.
        SendMessageUpwards("DestroyItemDescription");
    }
}
