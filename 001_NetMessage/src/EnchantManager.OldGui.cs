using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using gs;
using NetMessage;

/// <summary>
/// The members the old-GUI enchant boards (UI_EnchantBorder, UI_EnchantAttributeUP,
/// UI_EnchantBorderBtn, UI_EnchantUseItemBtn, UI_ItemSkillBoard) read: the three tiers of a try
/// (NORMAL, VIP, VVIP: price, money and recipe stat bonus), the optional use items chosen for the
/// try, the last answer, and the item skill level-up the item skill board shows (its data is
/// ItemSkillLevelMgr's).
/// </summary>
public partial class EnchantManager
{
    private Dictionary<int, EnchantUseItem.EnchantShowItem> m_dicUseItem = new Dictionary<int, EnchantUseItem.EnchantShowItem>();
    private Dictionary<int, EnchantRecipeInfo> m_dicRecipe = new Dictionary<int, EnchantRecipeInfo>();
    private int[] m_ItemSkillPoint = new int[3];
    private int m_iResultItemSkillTotalPoint;

    /// <summary>Use items chosen for the next try, by item id.</summary>
    public Dictionary<int, EnchantUseItem.EnchantShowItem> UseItem
    {
        get { return m_dicUseItem; }
    }

    /// <summary>The last enchant answer's result (0 failure, otherwise success).</summary>
    public byte EnchantResult
    {
        get { return Singleton<EnchantItemManager>.Instance.m_nEnchantResult; }
        set { Singleton<EnchantItemManager>.Instance.m_nEnchantResult = value; }
    }

    /// <summary>
    /// Reads /db/Enchant_Recipe_Set/Enchant_Recipe_Info (ID = the tier, SUCCESS_STAT_CHANGE the
    /// stat percent a success of the tier adds).
    /// </summary>
    public void ParseRecipe(XMLDoc xmlDoc)
    {
        m_dicRecipe.Clear();
        foreach (XmlNode node in xmlDoc.SelectNodes("/db/Enchant_Recipe_Set/Enchant_Recipe_Info"))
        {
            EnchantRecipeInfo info = new EnchantRecipeInfo();
            if (info.Parse(node))
            {
                m_dicRecipe[info.ID] = info;
            }
        }
    }

    /// <summary>Stat percent a success of the tier adds; 0 for an unknown tier.</summary>
    public int GetRecipePercent(EnchantManager.eEnchantTYPE type)
    {
        EnchantRecipeInfo info;
        if (m_dicRecipe.TryGetValue((int)type, out info))
        {
            return info.SUCCESS_STAT_CHANGE;
        }
        return 0;
    }

    /// <summary>Whether the main item can take another try (below its max enchant level).</summary>
    public bool IsEnchantTRYAdd()
    {
        if (MainItem == null || MainItem.m_EquipInven == null)
        {
            return false;
        }
        NetMessage.ENCHANTINFO info = MainItem.m_EquipInven.enchantInfo;
        int max = info.enchantLevelMax > 0 ? info.enchantLevelMax : MAX_ENCHANT_LV;
        return info.enchantLevel < max;
    }

    /// <summary>The chosen use item with the effect, or null.</summary>
    public EnchantUseItem.EnchantShowItem GetUseItem(eITEM_EFFECT_TYPE effect)
    {
        foreach (EnchantUseItem.EnchantShowItem item in m_dicUseItem.Values)
        {
            if (item.eItemEffectType == effect)
            {
                return item;
            }
        }
        return null;
    }

    public void AddOrRemoveUseItem(EnchantUseItem.EnchantShowItem item)
    {
        if (m_dicUseItem.ContainsKey(item.ItemID))
        {
            m_dicUseItem.Remove(item.ItemID);
        }
        else if (item.Count > 0)
        {
            m_dicUseItem.Add(item.ItemID, item);
        }
    }

    /// <summary>Drops the chosen use items the shown list lacks.</summary>
    public void NotContainKeyRemove(Dictionary<int, EnchantUseItem.EnchantShowItem> shown)
    {
        List<int> remove = new List<int>();
        foreach (int id in m_dicUseItem.Keys)
        {
            if (!shown.ContainsKey(id))
            {
                remove.Add(id);
            }
        }
        foreach (int id in remove)
        {
            m_dicUseItem.Remove(id);
        }
    }

    /// <summary>Whether the tier's needed item is held (a tier with none needs nothing).</summary>
    public bool IsNeedItem(EnchantManager.eEnchantTYPE type)
    {
        EnchantUseItem need = Singleton<EnchantInfoManager>.Instance.GetEnchantNeedItem(type);
        return need == null || need.IsHaveNeedItem();
    }

    /// <summary>Money of a try: the main item's enchant price money, whatever the tier.</summary>
    public NetMessage.eMONEY_TYPE GetMoneyType(EnchantManager.eEnchantTYPE type)
    {
        if (MainItem == null)
        {
            return NetMessage.eMONEY_TYPE.MONEY_TYPE_GP;
        }
        return GetMoneyType(MainItem.m_ItemType, MainItem.m_Item.m_eItemGrade);
    }

    /// <summary>Price of a try of the tier: the main item's try price (the tiers differ in the item they need).</summary>
    public int GetPrice(EnchantManager.eEnchantTYPE type)
    {
        if (MainItem == null || type == EnchantManager.eEnchantTYPE.NONE || type == EnchantManager.eEnchantTYPE.MAX)
        {
            return 0;
        }
        return GetEnchantTryPrice(MainItem.m_ItemType, MainItem.m_Item.m_eItemGrade);
    }

    /// <summary>
    /// A try of the tier at the shown price: checks the balance (the shop opens for the missing
    /// amount) and sends the enchant request.
    /// </summary>
    public bool SendEnchant_Item(EnchantManager.eEnchantTYPE type, int price)
    {
        if (MainItem == null)
        {
            return false;
        }
        NetMessage.eMONEY_TYPE money = GetMoneyType(type);
        int have = GetMoney(money);
        if (have < price)
        {
            Singleton<InAppManager>.Instance.InAppOpen(money == NetMessage.eMONEY_TYPE.MONEY_TYPE_GP ? InAppData.eCategory.CATEGORY_GP : InAppData.eCategory.CATEGORY_SP, price - have, false);
            return false;
        }
        if (UI_EnchantLeftBoarder.m_CurrentGui != null)
        {
            UI_EnchantLeftBoarder.m_CurrentGui.StartEffect();
        }
        return SendEnchant_Item();
    }

    /// <summary>Free plus paid balance of a money.</summary>
    public static int GetMoney(NetMessage.eMONEY_TYPE money)
    {
        CHAR_INFO_ my = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo;
        switch (money)
        {
            case NetMessage.eMONEY_TYPE.MONEY_TYPE_GP:
                return my.gpMoney + my.paidGpMoney;
            case NetMessage.eMONEY_TYPE.MONEY_TYPE_SP:
                return my.star + my.paidStar;
            default:
                return 0;
        }
    }

    /// <summary>The answer reached the inventory: the main item becomes the inventory's copy.</summary>
    public void UpdateItem()
    {
        UpdateSetItem();
        if (MainItem == null)
        {
            return;
        }
        InvenEquipmentItem now = null;
        switch (MainItem.m_ItemType)
        {
            case NetMessage.eITEM_TYPE.ITEM_TYPE_CLUB:
                now = Singleton<InvenManager>.Instance.GetClubItem(MainItem.m_shInvenIndex);
                break;
            case NetMessage.eITEM_TYPE.ITEM_TYPE_GOLFBAG:
                now = Singleton<InvenManager>.Instance.GetGolfBagItem(MainItem.m_shInvenIndex);
                break;
            case NetMessage.eITEM_TYPE.ITEM_TYPE_CORVER:
                now = Singleton<InvenManager>.Instance.GetCoverItem(MainItem.m_shInvenIndex);
                break;
        }
        if (now != null)
        {
            m_MainItem = now;
        }
        MaterialItems.Clear();
        m_dicUseItem.Clear();
    }

    #region item skill level-up
    /// <summary>Skill icons (three slots) of an item kind.</summary>
    public static TexInfo[] GetSkillIcon(NetMessage.eITEM_TYPE type)
    {
        string kind;
        switch (type)
        {
            case NetMessage.eITEM_TYPE.ITEM_TYPE_CLUB: kind = "club"; break;
            case NetMessage.eITEM_TYPE.ITEM_TYPE_GOLFBAG: kind = "bag"; break;
            default: kind = "avatar"; break;
        }
        TexInfo[] icons = new TexInfo[3];
        for (int i = 0; i < icons.Length; ++i)
        {
            icons[i] = TaiManager.Instance.GetInfo(string.Format("ios_itemskill_{0}_{1:00}", kind, i + 1));
        }
        return icons;
    }

    /// <summary>The skill (slot 1-3) of the main item's kind and rank.</summary>
    public ItemSkillInfoBase GetItemSkillInfoBase(NetMessage.eITEM_TYPE type, NetMessage.eITEM_RANK rank, int slot)
    {
        ItemSkillInfoBase info = Singleton<ItemSkillLevelMgr>.Instance.GetSkillInfo(type, rank, slot);
        if (info == null)
        {
            info = new ItemSkillInfoBase("club", rank.ToString(), slot, false, 0, string.Empty, string.Empty, string.Empty);
            info.mItemType = type;
            info.mItemRank = rank;
        }
        return info;
    }

    /// <summary>Points each chosen material gives, in the order of MaterialItems.</summary>
    public int[] ItemSkillPoint
    {
        get { return m_ItemSkillPoint; }
    }

    /// <summary>Recounts the materials' points (ItemSkillLevelMgr's material table).</summary>
    public void SetItemSkillPoint()
    {
        ItemSkillLevelMgr mgr = Singleton<ItemSkillLevelMgr>.Instance;
        mgr.Item = MainItem;
        if (m_ItemSkillPoint.Length < MaterialItems.Count)
        {
            m_ItemSkillPoint = new int[MaterialItems.Count];
        }
        for (int i = 0; i < m_ItemSkillPoint.Length; ++i)
        {
            m_ItemSkillPoint[i] = i < MaterialItems.Count ? mgr.GetTotalBonus(MaterialItems[i]) : 0;
        }
    }

    public int GetTotalSkillPoint()
    {
        int total = 0;
        for (int i = 0; i < m_ItemSkillPoint.Length && i < MaterialItems.Count; ++i)
        {
            total += m_ItemSkillPoint[i];
        }
        return total;
    }

    /// <summary>Points the last answer added.</summary>
    public int ResultItemSkillTotalPoint
    {
        get { return m_iResultItemSkillTotalPoint; }
        set { m_iResultItemSkillTotalPoint = value; }
    }

    /// <summary>The board's level-up button: needs a main item and a material.</summary>
    public void OnItemSkillUp()
    {
        if (MainItem == null || MaterialItems.Count == 0)
        {
            return;
        }
        SendItemSkill();
    }

    /// <summary>Sends the level-up with the chosen material (the board holds one).</summary>
    public void SendItemSkill()
    {
        if (MainItem == null || MaterialItems.Count == 0)
        {
            return;
        }
        InvenEquipmentItem material = MaterialItems[0];
        ItemSkillLevelMgr mgr = Singleton<ItemSkillLevelMgr>.Instance;
        mgr.Item = MainItem;
        mgr.mSelectedMaterialItemType = (int)material.m_ItemType;
        mgr.mSelectedMaterialInvenIndex = material.m_shInvenIndex;
        m_iResultItemSkillTotalPoint = GetTotalSkillPoint();
        if (UI_EnchantLeftBoarder.m_CurrentGui != null)
        {
            UI_EnchantLeftBoarder.m_CurrentGui.StartEffect();
        }
        Singleton<CNetwork>.Instance.GAME_REQ_ITEM_SKILL_UP((int)MainItem.m_ItemType, MainItem.m_shInvenIndex, mgr.mSelectedMaterialItemType, mgr.mSelectedMaterialInvenIndex);
    }

    /// <summary>Result animation of the last level-up's bonus (normal, great, excellent).</summary>
    public string GetItemSkillResultAni()
    {
        switch (Singleton<ItemSkillLevelMgr>.Instance.mBonusType)
        {
            case 2: return "TinyAni/itemskill_excellent";
            case 1: return "TinyAni/itemskill_great";
            default: return "TinyAni/itemskill_normal";
        }
    }
    #endregion
    /// <summary>
    /// The price of a fee item's rank enchant (the material popup): each step from the current
    /// rank up to the tries left costs the rank's price ratio times the step's rank.
    /// </summary>
    public int GetEnchantTryPrice(NetMessage.eITEM_RANK rank, int enchantRank, int remainTry)
    {
        EnchantPriceInfo price = m_dicEnchantPriceInfos.ContainsKey(NetMessage.eITEM_TYPE.ITEM_TYPE_FEE)
            ? GetEnchantPrice(NetMessage.eITEM_TYPE.ITEM_TYPE_FEE, rank) : null;
        if (price == null)
        {
            return 0;
        }
        int total = 0;
        for (int step = 1; step <= remainTry; step++)
        {
            total += Mathf.RoundToInt((float)price.PriceRatio * (enchantRank + step));
        }
        return total;
    }
}
