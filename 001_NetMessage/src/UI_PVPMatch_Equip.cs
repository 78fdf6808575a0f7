/*
 * Shows one slot's item icon: an equipment item with its grade badge, otherwise a usable item with
 * no badge, otherwise only the placeholder image. Init and SetActive both just re-run
 * SetEquipItem, so the display follows whatever m_Item and m_UseItem hold at that moment, and
 * OnChangeItem is virtual with an empty body.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_PVPMatch_Equip
{
	public Image itemImg;

	public Image itemDefaultImg;

	public Image SelectCheck;

	public Image SelectBG;

	public UIText Enchant;

	public UIText Count;

	public Toggle m_toggle;

	public UIGrade m_Grade;

	protected InvenEquipmentItem m_Item;

	protected InvenItemBase m_UseItem;

	public virtual void Init()
	{
		this.SetEquipItem();
	}

	public virtual void SetEquipItem()
	{
		// m_Item wins when both fields are set, so a usable item only shows when no equipment item
		// is assigned.
		if (this.m_Item != null)
		{
			ItemBase item = Singleton<ItemManager>.Instance.GetItem(this.m_Item.m_EquipInven.itemId);
			// If the item id is not found, nothing is toggled and the slot keeps its previous
			// look.
			if (item != null)
			{
				this.itemImg.gameObject.SetActive(true);
				this.m_Grade.gameObject.SetActive(true);
				this.itemDefaultImg.gameObject.SetActive(false);
				this.itemImg.sprite = UIManager.GetItemSprite(item);
				this.m_Grade.SetGrade(item.m_eItemGrade);
			}
		}
		else if (this.m_UseItem != null)
		{
			ItemBase item2 = Singleton<ItemManager>.Instance.GetItem(this.m_UseItem.m_iItemID);
			if (item2 != null)
			{
				this.itemImg.gameObject.SetActive(true);
				this.m_Grade.gameObject.SetActive(false);
				this.itemDefaultImg.gameObject.SetActive(false);
				this.itemImg.sprite = UIManager.GetItemSprite(item2);
			}
		}
		else
		{
			this.itemImg.gameObject.SetActive(false);
			this.m_Grade.gameObject.SetActive(false);
			this.itemDefaultImg.gameObject.SetActive(true);
		}
	}

	public virtual void SetActive()
	{
		this.SetEquipItem();
	}

	public virtual void OnChangeItem()
	{
	}
}
