using gs;
using NetMessage;
using UnityEngine;

/// <summary>
/// Sprites of items, rewards, money and grades. Item sprites are the item's image file under
/// Item/; the others are named after their enum value.
/// </summary>
public partial class UIManager
{
    public static Sprite GetItemSprite(ItemBase item)
    {
        if (item == null)
            return null;

        return GetSprite(GetItemIconPath() + item.m_strImageFile);
    }

    /// <summary>
    /// An item reward shows the item; any other reward shows the sprite of its type, or of its
    /// sub image (the small icon) with bSubImg.
    /// </summary>
    public static Sprite GetItemSprite(eREWARD_TYPE type, int value, bool bSubImg = false)
    {
        switch (type)
        {
            case eREWARD_TYPE.REWARD_ITEM:
            case eREWARD_TYPE.REWARD_FASHION:
            case eREWARD_TYPE.REWARD_PACKAGE:
                return GetItemSprite(Singleton<ItemManager>.Instance.GetItem(value));
            default:
                return GetRewardSprite(type.ToString(), bSubImg);
        }
    }

    public static Sprite GetItemSprite(eGUILD_REWARD_TYPE type, int value, bool bSubImg = false)
    {
        switch (type)
        {
            case eGUILD_REWARD_TYPE.REWARD_TYPE_FASHION:
            case eGUILD_REWARD_TYPE.REWARD_TYPE_USE:
            case eGUILD_REWARD_TYPE.REWARD_TYPE_ETC:
            case eGUILD_REWARD_TYPE.REWARD_TYPE_PACKAGE:
            case eGUILD_REWARD_TYPE.REWARD_TYPE_ITEM:
                return GetItemSprite(Singleton<ItemManager>.Instance.GetItem(value));
            default:
                return GetRewardSprite(type.ToString(), bSubImg);
        }
    }

    public static Sprite GetItemSprite(eQUEST_REWARD type, int value, bool bSubImg = false)
    {
        switch (type)
        {
            case eQUEST_REWARD.QUEST_REWARD_ITEM:
            case eQUEST_REWARD.QUEST_REWARD_PACKAGE:
                return GetItemSprite(Singleton<ItemManager>.Instance.GetItem(value));
            default:
                return GetRewardSprite(type.ToString(), bSubImg);
        }
    }

    /// <summary>
    /// Cost written by name in the chance-shop data: "ITEM" costs show the item.
    /// </summary>
    public static Sprite GetItemSprite(string costType, int value)
    {
        if (string.IsNullOrEmpty(costType))
            return null;

        if (costType.ToUpper() == "ITEM")
            return GetItemSprite(Singleton<ItemManager>.Instance.GetItem(value));

        return GetRewardSprite(costType.ToUpper(), false);
    }

    public static Sprite GetFreeItemSprite(eREWARD_TYPE type, int value)
    {
        return GetItemSprite(type, value, true);
    }

    private static Sprite GetRewardSprite(string name, bool bSubImg)
    {
        return GetSprite((bSubImg ? "Reward/Sub/" : "Reward/") + name);
    }

    public static Sprite GetMoneySprite(eMONEY_TYPE type)
    {
        return GetSprite("Money/" + type.ToString());
    }

    /// <summary>
    /// The sprite of a price's money: GP to CASH keep the server's money codes (the eMONEY_TYPE
    /// sprites), coins and mileage have their own; no money has none.
    /// </summary>
    public static Sprite GetMoneySprite(gs.eMoneyType type)
    {
        switch (type)
        {
            case gs.eMoneyType.Coin:
                return GetMoneySprite(eMONEY_TYPE.COIN);
            case gs.eMoneyType.Mileage:
                return GetSprite("Money/MILEAGE");
            case gs.eMoneyType.NONE:
                return null;
        }
        return GetMoneySprite((eMONEY_TYPE)(int)type);
    }

    public static Sprite GetSkinsMoneySprite(GAMBLE_FEE_TYPE type)
    {
        return GetSprite("Money/" + type.ToString());
    }

    public static Sprite GetSkinsMoneySprite(GAMBLE_REWARD_TYPE type)
    {
        return GetSprite("Money/" + type.ToString());
    }

    public static Sprite GetPriceSprite(PRICE_TYPE type)
    {
        return GetSprite("Money/" + type.ToString());
    }

    public static Sprite GetCustomMatchScale(CUSTOMCONPETITION_SCALE scale)
    {
        return GetSprite("CustomMatch/" + scale.ToString());
    }

    public static Sprite GetCharGradeSprite(eCHAR_GRADE grade)
    {
        return GetSprite("Grade/Char/" + grade.ToString());
    }

    public Sprite GetGradeSprite(eITEM_RANK rank)
    {
        return GetSprite("Grade/Item/" + rank.ToString());
    }

    public Sprite GetUserGradeSprite(eCHAR_GRADE grade)
    {
        return GetSprite("Grade/User/" + grade.ToString());
    }

    public Sprite GetUserGradeBgSprite(eCHAR_GRADE grade)
    {
        return GetSprite("Grade/UserBg/" + grade.ToString());
    }

    public Sprite GetNetworkGrade(int grade)
    {
        return GetSprite(string.Format("Network/network_{0}", grade));
    }
}
