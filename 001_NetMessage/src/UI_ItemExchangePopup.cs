/*
 * Fills two panels, the current item and the exchange result, from EnchantManager.MainItem, then
 * slides the base panel into place. Both panels share the same sprite, name and grade. The
 * exchange panel's level and ability values come from EnchantManager conversions.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;


public class UI_ItemExchangePopup : UIBase
{
	public GameObject m_objBasePopup;

	public Image m_imgCurrItem;
	public UIText m_txtCurrItemName;
	public UIGrade m_CurrGrade;
	public UIText m_txtCurrEnchantRank1;
	public UIText m_txtCurrEnchantRank2;
	public UIAbility m_CurrAbility;
	public UIItemEnchantRank m_CurrCompose;
	public UIText m_txtCurrComposeInfo;

	public Image m_imgExchangeItem;
	public UIText m_txtExchangeItemName;
	public UIGrade m_ExchangeGrade;
	public UIText m_txtExchangeEnchantLV1;
	public UIText m_txtExchangeEnchantLV2;
	public UIAbility m_ExchangeAbility;
	public UIItemEnchantRank[] m_ExchangeCompose = new UIItemEnchantRank[2];
	public UIText[] m_txtExchangeComposeInfo = new UIText[2];

	public override bool IsPopup
	{
		get
		{
			return true;
		}
	}

	public void InitPopup()
	{
		// With no MainItem nothing is filled and the base panel does not move.
		if (EnchantManager.Instance.MainItem == null)
		{
			return;
		}

		m_imgCurrItem.sprite = UIManager.GetItemSprite(EnchantManager.Instance.MainItem.m_Item);
		m_txtCurrItemName.text = LocalizedMgr.Instance.GetLocalText(EnchantManager.Instance.MainItem.m_Item.m_strName, false);
		m_CurrGrade.SetGrade(EnchantManager.Instance.MainItem.m_Item.m_eItemGrade);
		// Both current texts show the same enchant level with a plus sign, for example +7.
		m_txtCurrEnchantRank1.text = string.Format(@"+{0}", EnchantManager.Instance.MainItem.m_EquipInven.enchantInfo.enchantLevel);
		m_txtCurrEnchantRank2.text = string.Format(@"+{0}", EnchantManager.Instance.MainItem.m_EquipInven.enchantInfo.enchantLevel);
		m_CurrAbility.SetAbility(EnchantManager.Instance.MainItem.GetAbility(), Color.black);
		m_CurrCompose.SetEnchantRank(EnchantManager.Instance.MainItem, 0, false, false);
		if (m_CurrCompose.GetOptionInfo() == null)
		{
			m_txtCurrComposeInfo.text = string.Empty;
		}
		else
		{
			m_txtCurrComposeInfo.text = LocalizedMgr.Instance.GetLocalText(m_CurrCompose.GetOptionInfo().mTitleKey, true);
		}
		
		m_imgExchangeItem.sprite = UIManager.GetItemSprite(EnchantManager.Instance.MainItem.m_Item);
		m_txtExchangeItemName.text = LocalizedMgr.Instance.GetLocalText(EnchantManager.Instance.MainItem.m_Item.m_strName, false);
		m_ExchangeGrade.SetGrade(EnchantManager.Instance.MainItem.m_Item.m_eItemGrade);
		// The exchange level comes from the current enchant level and is shown out of 20, for
		// example Lv.5/20.
		int enchantLV = EnchantManager.Instance.GetExchangeEnchantLV(EnchantManager.Instance.MainItem.m_EquipInven.enchantInfo.enchantLevel);
		m_txtExchangeEnchantLV1.text = string.Format(@"Lv.{0}", enchantLV);
		m_txtExchangeEnchantLV2.text = string.Format(@"Lv.{0}/{1}", enchantLV, 20);
		// The ability array is converted by EnchantManager and drawn in dark red, while the
		// current ability uses black.
		m_ExchangeAbility.SetAbility(EnchantManager.Instance.GetExchangeAbility(EnchantManager.Instance.MainItem.GetAbility()), gs.gsColor.DarkRed);
		// The loop length comes from the text array but also indexes m_ExchangeCompose, so both
		// arrays must have the same length.
		for (int i = 0; i < m_txtExchangeComposeInfo.Length; i++)
		{
			m_ExchangeCompose[i].SetEnchantRank(EnchantManager.Instance.MainItem, 0, false, false);
			if (m_CurrCompose.GetOptionInfo() == null)
			{
				m_txtExchangeComposeInfo[i].text = string.Empty;
			}
			else
			{
				m_txtExchangeComposeInfo[i].text = LocalizedMgr.Instance.GetLocalText(m_CurrCompose.GetOptionInfo().mTitleKey, true);
			}
		}

		// Tweens the panel's world Y position to 0 over 0.5 seconds without snapping.
		m_objBasePopup.transform.DOMoveY(0.0f, 0.5f, false);
	}

	public void OnExchange()
	{

	}

	public void KillPopup()
	{
		UIManager.Instance.Pop();
	}
}
