using System.Collections.Generic;
using NetMessage;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sprites and texts of bonus (plus) items, versus grades, enchant ranks, prices and the current
/// language.
/// </summary>
public partial class UIManager
{
    /// <summary>
    /// Localized sprite to the path it was made from, so a screen can be localized again.
    /// </summary>
    private static Dictionary<Sprite, string> m_LocalizeSpritePath = new Dictionary<Sprite, string>();

    /// <summary>
    /// An item or package bonus shows the item of value; any other bonus shows the sprite of its
    /// type, or its small icon with bSubImg.
    /// </summary>
    public static Sprite GetPlusItemIconSprite(ePLUS_TYPE type, int value = 0, bool bSubImg = false)
    {
        switch (type)
        {
            case ePLUS_TYPE.PLUS_NONE:
                return null;
            case ePLUS_TYPE.PLUS_ITEM:
            case ePLUS_TYPE.PLUS_PACKAGE:
            case ePLUS_TYPE.PLUS_GOODS:
                if (value == 0)
                    return null;
                return GetItemSprite(Singleton<ItemManager>.Instance.GetItem(value));
            default:
                return GetSprite((bSubImg ? "Plus/Sub/" : "Plus/") + type.ToString());
        }
    }

    public static Sprite GetPlusItemsSprite(PlusItem plusItem)
    {
        if (plusItem == null)
            return null;

        return GetPlusItemIconSprite(plusItem._plusType, plusItem._nPlusValue);
    }

    public Sprite GetPVPGradeSprite(VersusGrade grade)
    {
        if (grade == null)
            return null;

        return GetSprite("Grade/Versus/" + grade.m_strImgGradeEmblem);
    }

    /// <summary>
    /// Rank of the option in slot slotNum of the item; null for a slot the item has not, or an
    /// option the data has not.
    /// </summary>
    public Sprite GetEnchantRank(InvenEquipmentItem item, int slotNum)
    {
        if (item == null || item.m_EquipInven.option.Length <= slotNum)
            return null;

        ComposeOptionList option = Singleton<EnchantManager>.Instance.GetComposeOption(item.m_ItemType, item.m_EquipInven.option[slotNum].currentIndex);
        if (option == null)
            return null;

        return GetEnchantRank(option, false, false);
    }

    /// <summary>
    /// Without an option the slot shows locked or empty.
    /// </summary>
    public Sprite GetEnchantRank(ComposeOptionList option, bool isLock, bool isEmpty)
    {
        if (option == null)
        {
            if (isLock)
                return GetSprite("Enchant/rank_lock");
            if (isEmpty)
                return GetSprite("Enchant/rank_empty");
            return null;
        }

        return GetSprite(string.Format("Enchant/rank_{0}", option.mOptionGrade));
    }

    /// <summary>
    /// The money sprite of the price type and the price with thousands separators.
    /// </summary>
    public static void SetMoneyPriceText(gs.PRICE_TYPE type, int price, Image moneyIcon, Text priceText)
    {
        if (moneyIcon != null)
            moneyIcon.sprite = GetPriceSprite(type);
        if (priceText != null)
            priceText.text = string.Format("{0:n0}", price);
    }

    public static void SetMoneyPriceText(gs.eMoneyType type, int price, Image moneyIcon, Text priceText)
    {
        if (moneyIcon != null)
            moneyIcon.sprite = GetMoneySprite(type);
        if (priceText != null)
            priceText.text = string.Format("{0:n0}", price);
    }

    /// <summary>
    /// The text of key in the language lang, which may differ from the current language (a
    /// guide written for another country).
    /// </summary>
    public void SetSelectLangaugeLocalText(Text text, eLANGUAGE_CODE lang, string key)
    {
        if (text == null)
            return;

        text.text = Singleton<LocalizedMgr>.Instance.GetLocalTextSelectLang(lang, key);
    }

    /// <summary>
    /// The sprite of path in the current language: path with the language's suffix, as the CDN
    /// images are named.
    /// </summary>
    public static Sprite GetLocalizeSprite(string path)
    {
        Sprite sprite = GetSprite(path + GetLocalizeSuffix());
        if (sprite != null && !m_LocalizeSpritePath.ContainsKey(sprite))
            m_LocalizeSpritePath.Add(sprite, path);
        return sprite;
    }

    /// <summary>
    /// Every Image under go that shows a sprite loaded by path gets that sprite in the current
    /// language.
    /// </summary>
    public void InitLocalizeSprite(GameObject go)
    {
        if (go == null)
            return;

        Image[] images = go.GetComponentsInChildren<Image>(true);
        for (int i = 0; i < images.Length; ++i)
        {
            Sprite sprite = images[i].sprite;
            if (sprite == null)
                continue;

            string path;
            if (!m_LocalizeSpritePath.TryGetValue(sprite, out path))
                path = GetSpritePath(sprite);
            if (path != null)
                images[i].sprite = GetLocalizeSprite(path);
        }
    }

    private static string GetSpritePath(Sprite sprite)
    {
        foreach (KeyValuePair<string, Sprite> kv in m_SpriteCache)
        {
            if (kv.Value == sprite)
                return kv.Key;
        }
        return null;
    }

    private static string GetLocalizeSuffix()
    {
        switch (Singleton<LocalizedMgr>.Instance.LocalIndex)
        {
            case 0: return "_KOR";
            case 1: return "_JPN";
            case 2: return "_ZHCN";
            case 3: return "_ZHTW";
            case 4: return "_ENG";
            case 5: return "_FRN";
            case 6: return "_GER";
            default: return string.Empty;
        }
    }
}
