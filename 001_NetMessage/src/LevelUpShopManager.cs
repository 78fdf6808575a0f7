/*
 * Loads level-up shop offers from an XML file into a table keyed by player level, and tracks a
 * purchase run of up to three goods. Parse feeds each element to LevelUpShopData.Parse and keeps
 * the rows that succeed; lookups then go by level or by product id. A run is started by
 * ResetLevelUpShop and filled by SetBuyGoods. Each RequestBuyItem sends a buy request and moves
 * the remaining count and the index together.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Xml;
using System;

public class LevelUpShopManager : Singleton<LevelUpShopManager>
{
    public LevelUpShopManager()
    {
        for (int i=0; i<3; i++)
            mGoodsArray[i] = null;
    }

    public int mRemainBuyCount = 0;
    public int mBuyIndex = 0;
    public bool mIsBuyLevelupGoods = false;

    public Dictionary<int, LevelUpShopData> mDicLevelUpShopDatas = new Dictionary<int, LevelUpShopData>();        //key : player level

    /// <summary>
    /// A non-element node gives a null kElement, which LevelUpShopData.Parse catches and reports as
    /// false, so such nodes are skipped. When two kept rows share a player level, the first one
    /// read stays. The method returns true whatever was loaded.
    /// </summary>
    public bool Parse(string strFile)
    {
        XMLDoc kXML = new XMLDoc(strFile);
        XmlNodeList kChildList = kXML.SelectNodes("/db/LevelUpShop_Set/LevelUpShop_Info");

        foreach (XmlNode kChild in kChildList)
        {
            XmlElement kElement = kChild as XmlElement;
            LevelUpShopData data = new LevelUpShopData();
            if (data.Parse(kElement))
            {
                if( mDicLevelUpShopDatas.ContainsKey(data.mPlayerLevel) == false )
                    mDicLevelUpShopDatas.Add(data.mPlayerLevel, data);
            }
        }
        return true;
    }

    public LevelUpShopData GetLevelUpShopData(int level)
    {
        if (mDicLevelUpShopDatas.ContainsKey(level))
            return mDicLevelUpShopDatas[level];
        return null;
    }

    /// <summary>
    /// Scans every level and returns the shop id of the first row whose product id matches exactly.
    /// Dictionary order is not defined, so when a product id repeats, any of its rows may win.
    /// Returns 0 when nothing matches.
    /// </summary>
    public int GetShopIdFromPid(string pid)
    {
        var levelUpIter = Singleton<LevelUpShopManager>.Instance.mDicLevelUpShopDatas.GetEnumerator();
        while (levelUpIter.MoveNext())
        {
            if (levelUpIter.Current.Value == null)
            {
                Singleton<LogManager>.Instance.LogError("levelUpIter.Current.Value is null!!");
                continue;
            }
               
            if (levelUpIter.Current.Value.mProductId.Equals(pid))
            {
                return levelUpIter.Current.Value.mShopId;
            }
        }
        return 0;
    }

    /// <summary>
    /// The count is added to, not reset, so call ResetLevelUpShop first: after a reset,
    /// SetBuyGoods(a, null, c) leaves mRemainBuyCount at 2.
    /// </summary>
    public void SetBuyGoods(GoodsBase goods1, GoodsBase goods2, GoodsBase goods3)
    {
        Singleton<LevelUpShopManager>.Instance.mGoodsArray[0] = goods1;
        if (goods1 != null) Singleton<LevelUpShopManager>.Instance.mRemainBuyCount++;

        Singleton<LevelUpShopManager>.Instance.mGoodsArray[1] = goods2;
        if (goods2 != null) Singleton<LevelUpShopManager>.Instance.mRemainBuyCount++;

        Singleton<LevelUpShopManager>.Instance.mGoodsArray[2] = goods3;
        if (goods3 != null) Singleton<LevelUpShopManager>.Instance.mRemainBuyCount++;
    }

    public void ResetLevelUpShop()
    {
        mIsBuyLevelupGoods = false;
        mBuyIndex = 0;
        mRemainBuyCount = 0;
        for (int i=0; i<3; i++)
            mGoodsArray[i] = null;
    }

    public void RequestBuyItem(GoodsBase goods)
    {
        if (goods == null)
            return;

        mIsBuyLevelupGoods = true;

        // Only ETC sends no money type. An item type outside these four sends nothing but still
        // lowers the count and advances the index below.
        switch (goods.m_Item.m_eItemType)
        {
            case gs.ITEM_TYPE.CLUB:
                Singleton<CNetwork>.Instance.GAME_REQ_CLUB_BUY(goods.m_iGoodsID, (byte)goods.GetInAppData._moneyType);
                break;
            case gs.ITEM_TYPE.USE:
                Singleton<CNetwork>.Instance.GAME_REQ_USE_BUY(goods.m_iGoodsID, (byte)goods.GetInAppData._moneyType);
                break;
            case gs.ITEM_TYPE.GOLFBAG:
                Singleton<CNetwork>.Instance.GAME_REQ_GOLFBAG_BUY(goods.m_iGoodsID, (byte)goods.GetInAppData._moneyType);
                break;
            case gs.ITEM_TYPE.ETC:
                Singleton<CNetwork>.Instance.GAME_REQ_ETC_BUY(goods.m_iGoodsID);
                break;
        }
        mRemainBuyCount--;
        mBuyIndex++;
    }
    public GoodsBase[] mGoodsArray = new GoodsBase[3];
    public UI_LevelUpShop mLevelUpShop;
}
