using UnityEngine;

using NetMessage;

/// <summary>
/// Holds enchant prices, rates and the latest result, filled in elsewhere.
/// </summary>
public class EnchantItemManager : Singleton<EnchantItemManager> {
	public int[] m_EnchantPrice;
    public int[] m_PreEnchantPrice;
	
	public eMONEY_TYPE[] m_EnchantPriceType;
	
	public byte[] m_EnchantRate;
    public byte[] m_PreEnchantRate;

    public byte m_nEnchantResult = 0;
    public ENCHANTINFO m_EnchantInfo = null;

    public string m_sCheckErrorMsg = string.Empty;

    /// <summary>Which panel the old enchant window shows (enchant or mix).</summary>
    public UI_EnchantItemRightBoarder.STATE m_EnchantWindowState = UI_EnchantItemRightBoarder.STATE.ENCHANT;

    /// <summary>Tier button of the last try (the answer is shown for it).</summary>
    public EnchantStruct.ENCHANT_BTN_ID m_LastBtnID = EnchantStruct.ENCHANT_BTN_ID.ENCHANT_BTN_NOTID;

    public EnchantItemManager()
	{
	}

    public bool CheckTry()
    {
        return CheckTry(m_EnchantInfo);
    }

    /// <summary>
    /// Clears the error text first; a null info fails and anything else passes.
    /// </summary>
    public bool CheckTry(ENCHANTINFO enchantInfo)
    {
        m_sCheckErrorMsg = string.Empty;

        if (enchantInfo == null)
            return false;

        bool success = true;

        return success;
    }

    /// <summary>
    /// A try of the old enchant window's tier button on the item at invenIndex: the balance is
    /// checked (the shop opens for the missing amount), the chosen effect items become the try's
    /// helper items, and the enchant request goes out. False when nothing was sent.
    /// </summary>
    public bool SendPacket_EnchantItem(EnchantStruct.ENCHANT_BTN_ID btnID, EnchantStruct.ENCHANT_TYPE enchantType, eMONEY_TYPE priceType, int price, short invenIndex,
        sbyte permissionItemInvenIndex, sbyte saleItemInvenIndex, sbyte successUpItemInvenIndex, sbyte[] saleEffectItemValue, sbyte[] successUpItemValue)
    {
        InvenEquipmentItem item = null;
        switch (enchantType)
        {
            case EnchantStruct.ENCHANT_TYPE.ENCHANT_TYPE_CLUB:
                item = Singleton<InvenManager>.Instance.GetClubItem(invenIndex);
                break;
            case EnchantStruct.ENCHANT_TYPE.ENCHANT_TYPE_GOLFBAG:
                item = Singleton<InvenManager>.Instance.GetGolfBagItem(invenIndex);
                break;
            case EnchantStruct.ENCHANT_TYPE.ENCHANT_TYPE_COVER:
                item = Singleton<InvenManager>.Instance.GetCoverItem(invenIndex);
                break;
        }
        if (item == null)
        {
            m_sCheckErrorMsg = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2116");
            return false;
        }

        int have = EnchantManager.GetMoney(priceType);
        if (have < price)
        {
            Singleton<InAppManager>.Instance.InAppOpen(priceType == eMONEY_TYPE.MONEY_TYPE_GP ? InAppData.eCategory.CATEGORY_GP : InAppData.eCategory.CATEGORY_SP, price - have, false);
            return false;
        }

        EnchantManager enchant = Singleton<EnchantManager>.Instance;
        if (enchant.MainItem != item)
        {
            enchant.MainItem = item;
        }
        enchant.AssistItems.Clear();
        foreach (sbyte index in new sbyte[] { permissionItemInvenIndex, saleItemInvenIndex, successUpItemInvenIndex })
        {
            if (index < 0)
            {
                continue;
            }
            InvenUseItem use = Singleton<InvenManager>.Instance.GetUseItem(index);
            if (use != null && !enchant.AssistItems.Contains(use))
            {
                enchant.AssistItems.Add(use);
            }
        }
        m_LastBtnID = btnID;
        return enchant.SendEnchant_Item();
    }
}
