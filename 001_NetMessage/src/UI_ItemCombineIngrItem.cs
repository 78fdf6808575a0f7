/*
 * One ingredient slot in the item-combine screen. SetItem shows an inventory item's icon and
 * grade, or an empty placeholder for null, and OnRelease takes the item back out of
 * EnchantManager's CombineMaterials and empties the slot.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_ItemCombineIngrItem : UIBase
{
	private InvenItemBase m_Item;
	public GameObject m_objItem;

	public Image m_imgItem;
	public Image m_imgEmpty;

	public UIGrade m_Grede;
	public Button m_btn;
	public UIText m_ItemCount;

	public void SetItem(InvenItemBase item)
	{
		bool IsValid = item != null;

		this.m_Item = item;
		this.m_imgEmpty.gameObject.SetActive(!IsValid);
		this.m_imgItem.gameObject.SetActive(IsValid);

		this.m_Grede.gameObject.SetActive(IsValid);
		this.m_btn.gameObject.SetActive(IsValid);

		if (IsValid)
		{
			ItemBase temp = Singleton<ItemManager>.Instance.GetItem(item.m_iItemID);
			this.m_imgItem.sprite = UIManager.GetItemSprite(temp);
			this.m_Grede.SetGrade(temp.m_eItemGrade);

			// The count label appears only for use items while the manager is in combine mode;
			// other items keep the label's previous visibility.
			if( null != m_ItemCount && item is InvenUseItem)
			{
				EnchantManager.MANUFACT_TYPE manufactType = Singleton<EnchantManager>.Instance.CurrentType;
				switch (manufactType)
				{
				case EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_COMBINE:
					m_ItemCount.text = string.Format("x{0}", Singleton<EnchantManager>.Instance.GetCombineUseItemSelect(item.m_iItemID,true));
					m_ItemCount.gameObject.SetActive(true);
					break;
				default:
					m_ItemCount.gameObject.SetActive(false);
					break;
				}
			}
		}
		else
		{
			if( m_ItemCount != null )
			{
				m_ItemCount.gameObject.SetActive(false);
			}
		}
	}

	public void OnRelease()
	{
		Singleton<EffectSoundManager>.Instance.PlayOneShot("UI/Click", 1.0f);
		// Removal happens before SetItem(null), which drops the slot's reference.
		Singleton<EnchantManager>.Instance.CombineMaterials.Remove(m_Item);

		SetItem(null);
	}

	public bool IsEmpty()
    {
		return (this.m_Item == null);
    }

	public void ReleaseItem(InvenItemBase item)
	{
		// Compares references, so only the slot holding this exact instance clears.
		if (ReferenceEquals(this.m_Item, item))
		{
			this.SetItem(null);
		}
	}

	public InvenItemBase GetItem()
	{
		return this.m_Item;
	}

}
