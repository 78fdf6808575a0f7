/*
 * One support item slot in the item-combine screen. SetItem stores the item definition, and every
 * frame Update looks up the owned stack by its ID and shows owned versus needed count, in red when
 * short. OnSelect and OnRelease take that stack out of EnchantManager's AssistItems, refresh the
 * item maker and clear the slot.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_ItemCombineSupportItem : UIBase
{
	private InvenUseItem m_Item;
	private ItemUse m_ItemUse;
	public GameObject m_objItem;

	public Image m_imgItem;

	public UIGrade m_Grede;

	public UIText m_txtSupplimentInfo;
	public UIText m_txtItemCount;

	void Update()
	{
		if( m_ItemUse != null )
		{
			int iHasItemCount = 0;


			m_Item = Singleton<InvenManager>.Instance.GetUseItemByItemID(m_ItemUse.m_iID );
			if (m_Item == null)
			{
				iHasItemCount = 0;
			}
			else
			{
				iHasItemCount = (int)m_Item.m_Inven.itemCount;
			}


			int iNeedItemCount = 0;
			CombineSupportItemInfo SupportItemInfo = Singleton<EnchantManager>.Instance.GetCombineSupportItemInfo();
			if (SupportItemInfo == null)
			{
				// The needed count falls back to 10 when the manager has no support item info.
				iNeedItemCount = 10;
			}
			else
			{
				iNeedItemCount = SupportItemInfo.NeedCount;
			}

		// The count is shown only for the item configured as the support item.
		if( SupportItemInfo != null && m_ItemUse.m_iID != SupportItemInfo.ItemID  )
			{
				m_txtItemCount.gameObject.SetActive(false);
				return;
			}
			m_txtItemCount.gameObject.SetActive(true);

			if (iNeedItemCount > iHasItemCount)
			{
				this.m_txtItemCount.text = string.Format("<color=#FF0000FF>{0}</color>/{1}", iHasItemCount, iNeedItemCount);
			}
			else
			{
				this.m_txtItemCount.text = string.Format("{0}/{1}", iHasItemCount, iNeedItemCount);
			}
		}
		else
		{
			m_txtItemCount.gameObject.SetActive(false);
		}
	}

	public void SetItem(ItemUse item)
	{
		// Clearing resets both m_Item and m_ItemUse, so Update leaves the slot empty.
		if (item == null)
		{
			this.m_Item = null;
			this.m_ItemUse = null;
			m_objItem.SetActive(false);
			this.m_txtSupplimentInfo.gameObject.SetActive(true);
			this.m_txtItemCount.gameObject.SetActive(false);
		}
		else
		{
			this.m_ItemUse = item;
			m_objItem.SetActive(true);
			this.m_txtSupplimentInfo.gameObject.SetActive(false);

			this.m_imgItem.sprite = UIManager.GetItemSprite(this.m_ItemUse);
			this.m_Grede.SetGrade(this.m_ItemUse.m_eItemGrade);
		}
	}

	public void OnSelect()
	{
		// OnSelect does nothing while no assist items are selected.
		if (Singleton<EnchantManager>.Instance.AssistItems.Count <= 0)
		{
			return;
		}
		this.OnRelease();
	}

	public void OnRelease()
	{
		if (m_ItemUse == null)
		{
			return;
		}
		// AssistItems holds inventory stacks, so the stack is looked up by the definition's ID;
		// nothing is removed if it is not owned or not selected.
		InvenUseItem dstItem = Singleton<InvenManager>.Instance.GetUseItemByItemID(m_ItemUse.m_iID);
		if (dstItem == null)
		{
			return;
		}

		if (Singleton<EnchantManager>.Instance.AssistItems.Contains(dstItem) == false)
		{
			return;
		}
		Singleton<EffectSoundManager>.Instance.PlayOneShot("UI/Click", 1.0f);
		Singleton<EnchantManager>.Instance.AssistItems.Remove(dstItem);
		if (Singleton<EnchantManager>.Instance.m_UI_ItemMaker != null)
		{
			Singleton<EnchantManager>.Instance.m_UI_ItemMaker.OnRefreshAssistItem();
		}

		this.SetItem(null);
	}

	public bool IsEmpty()
	{
		// m_Item comes from the inventory lookup in Update, so a slot whose item is set but not
		// owned also counts as empty.
		return (this.m_Item == null);
	}
}
