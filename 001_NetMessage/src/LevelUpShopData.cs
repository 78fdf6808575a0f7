/*
 * Holds one level-up shop offer read from an XML element, and answers whether it has an image and
 * whether the player already owns any of its items. Parse first maps the STORE attribute to a
 * build type and keeps the row only when it matches the running build, then reads the remaining
 * attributes. The manager stores only rows for which Parse returns true. IsImage and
 * IsInvenContains read the fields Parse filled, so they are meant for parsed instances.
 */
using UnityEngine;
using System;
using System.Xml;
using gs;


public class LevelUpShopData
{
    public eBuildType mMarketType;

    public int mPlayerLevel;
    public string mImage;
    public string mProductId;
    public string mSaleRate;
    public string mPrice;
    public string mSalePrice;
    public string mText;

    public int mShopId;
    public int mShopId_1;
    public int mShopId_2;
    public int mShopId_3;
    public int mShopIdCount;
    public int mItem_1;
    public int mItem_2;
    public int mItem_3;
    public int mItem_4;
    public int mItem_5;

    public LevelUpShopData()
    {
    }

    /// <summary>
    /// Returns false for a row of another store, and every later field then stays at its default. A
    /// missing numeric attribute reads as an empty string, which makes Convert.ToInt32 throw, so
    /// the catch turns it into false. Fields assigned before the failing one keep their values.
    /// </summary>
    public bool Parse(XmlElement kElement)
    {
        try
        {
            mMarketType = SetMarketType(kElement.GetAttribute("STORE"));
            if (mMarketType != BuildInfo.buildType)
                return false;

            mPlayerLevel = Convert.ToInt32(kElement.GetAttribute("Player_Level"));
            mImage = kElement.GetAttribute("Image");
            mProductId = kElement.GetAttribute("ProductID");
            mSaleRate = kElement.GetAttribute("SALE_RATE");
            mPrice = kElement.GetAttribute("PRICE");
            mSalePrice = kElement.GetAttribute("SALE_PRICE");
            mText = kElement.GetAttribute("TEXT");
            mShopId = Convert.ToInt32(kElement.GetAttribute("ShopID"));
            mShopId_1 = Convert.ToInt32(kElement.GetAttribute("ShopID_1"));
            mShopId_2 = Convert.ToInt32(kElement.GetAttribute("ShopID_2"));
            mShopId_3 = Convert.ToInt32(kElement.GetAttribute("ShopID_3"));
            mShopIdCount = Convert.ToInt32(kElement.GetAttribute("Count"));
            mItem_1 = Convert.ToInt32(kElement.GetAttribute("Item_1"));
            mItem_2 = Convert.ToInt32(kElement.GetAttribute("Item_2"));
            mItem_3 = Convert.ToInt32(kElement.GetAttribute("Item_3"));
            mItem_4 = Convert.ToInt32(kElement.GetAttribute("Item_4"));
            mItem_5 = Convert.ToInt32(kElement.GetAttribute("Item_5"));

            Singleton<LogManager>.Instance.LogUnityWarning("Levelupshop Player level: " + mPlayerLevel + "   pruduct id: " + mProductId );
        }
        catch (Exception)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Only the exact, case-sensitive text NONE means no image; any other value, including an empty
    /// one, counts as having an image.
    /// </summary>
    public bool IsImage()
    {
        if (mImage.Equals("NONE"))
            return false;

        return true;
    }

    /// <summary>
    /// Slots holding -1 are skipped, and slots are checked from 1 to 5, so the first owned item
    /// returns true. With no inventory manager instance the answer is false.
    /// </summary>
    public bool IsInvenContains()
    {
        if (Singleton<InvenManager>.Instance == null) 
            return false;

        if (mItem_1 != -1)
        {
            if (Singleton<InvenManager>.Instance.IsHaveItem(mItem_1))
                return true;
        }
        if (mItem_2 != -1)
        {
            if (Singleton<InvenManager>.Instance.IsHaveItem(mItem_2))
                return true;
        }
        if (mItem_3 != -1)
        {
            if (Singleton<InvenManager>.Instance.IsHaveItem(mItem_3))
                return true;
        }
        if (mItem_4 != -1)
        {
            if (Singleton<InvenManager>.Instance.IsHaveItem(mItem_4))
                return true;
        }
        if (mItem_5 != -1)
        {
            if (Singleton<InvenManager>.Instance.IsHaveItem(mItem_5))
                return true;
        }

        return false;
    }

    /// <summary>
    /// Matching is exact and case-sensitive. LEBI_GLOBAL shares ANDROID_GLOBAL, so such rows load
    /// on an ANDROID_GLOBAL build; any unlisted text gives NONE.
    /// </summary>
    private eBuildType SetMarketType(string market)
    {
        if (market.Equals("IOS_GLOBAL")) return eBuildType.IOS_GLOBAL;
        else if (market.Equals("ANDROID_GLOBAL")) return eBuildType.ANDROID_GLOBAL;
        else if (market.Equals("LEBI_GLOBAL")) return eBuildType.ANDROID_GLOBAL;
        else if (market.Equals("TSTORE")) return eBuildType.TSTORE;
        else if (market.Equals("OLLEH")) return eBuildType.OLLEH;
        else if (market.Equals("SAMSUNG")) return eBuildType.SAMSUNG;
        else return eBuildType.NONE;
    }


}
