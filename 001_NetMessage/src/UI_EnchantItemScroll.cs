/*
 * Builds the enchant item list for the right-hand panel. GetInventory collects the equipped items
 * and the inventory items of the categories the selected tab covers, drops duplicates and nulls,
 * and sorts them. CreateItem then adds one row per item, and the row class depends on
 * EnchantManager's current left tab. Refresh is the entry point: it destroys the old rows,
 * rebuilds the list, creates the rows, and returns to the first page only when the item count has
 * changed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using NetMessage;

public class UI_EnchantItemScroll : GuiScrollY_Multi
{
	private UI_EnchantRightBoarder m_Parent;
	public UI_EnchantRightTapMenu.TapType m_CurrentTap;

	private List<InvenEquipmentItem> Inventory = new List<InvenEquipmentItem>();

	/// <summary>
	/// Item count from the previous build. Comparing against it lets a refresh that keeps the same
	/// count stay on the current page.
	/// </summary>
	private int mLastChildCount = 0;

	public UI_EnchantItemScroll(
		GuiControl          parent,
		TextureMgr.AlignOPT alignOpt, 
		float               marginx, 
		float               marginy,
		float               sizex,
		float               sizey,
		float               pageSize,
		int                 line,
		float               gap)
		: base(parent, alignOpt, marginx, marginy, sizex, sizey, pageSize, line, gap)
	{
		m_Parent = parent as UI_EnchantRightBoarder;
	}

	public override void        Refresh()
	{
		DestroyAll();
		Inventory.Clear();

		// GetInventory returns a new list, so the Clear above only empties the list being
		// replaced.
		Inventory = GetInventory(m_CurrentTap);

		CreateChild();
	}

	private void		CreateChild()
	{
		CreateItem();

		// For example, going from 5 items to 6 jumps back to page 0. Rebuilding with 5 again keeps
		// the page.
		if(mLastChildCount != Inventory.Count)
		{
			SetPage(0);
		}

		mLastChildCount = Inventory.Count;
	}

	private void        CreateItem()
	{
		for(int i = 0; i < Inventory.Count; i++)
		{
			// The row type follows EnchantManager's left-tab selection, not m_CurrentTap. A value
			// outside these four cases adds no row for the item.
			switch(Singleton<EnchantManager>.Instance.CurrentTap)
			{
			case UI_EnchantLeftTabMenu.TapType.ENCHANT:
				AddChild(new UI_EnchantScrollItem_Enchant(this, TextureMgr.AlignOPT.LEFT_TOP, 5, 5, Inventory[i]));
				break;
			case UI_EnchantLeftTabMenu.TapType.COMPOSE:
				AddChild(new UI_EnchantScrollItem_Compose(this, TextureMgr.AlignOPT.LEFT_TOP, 5, 5, Inventory[i]));
				break;
			case UI_EnchantLeftTabMenu.TapType.ITEMSKILLUP:
				AddChild(new UI_EnchantScrollItem_ItemSkill(this, TextureMgr.AlignOPT.LEFT_TOP, 5, 5, Inventory[i]));
				break;
			case UI_EnchantLeftTabMenu.TapType.COMBINE:
				AddChild(new UI_EnchantScrollItem_Combine(this, TextureMgr.AlignOPT.LEFT_TOP, 5, 5, Inventory[i]));
				break;
			}
		}
	}

	public List<InvenEquipmentItem>	GetInventory(UI_EnchantRightTapMenu.TapType tap)
	{
		List<InvenEquipmentItem> ListInven = new List<InvenEquipmentItem>();

		InvenEquipmentItem tempItem = null;

		switch(tap)
		{
		case UI_EnchantRightTapMenu.TapType.ALL:
			{
				// 클럽, 클럽 제조사, 골프백, 커버 장착 아이템
				tempItem = Singleton<InvenManager>.Instance.GetEquipClub();
				// Equipped items go in first. If one of them comes up again in the category walks
				// below, AddItem drops the repeat.
				AddItem(tempItem, ListInven);

				tempItem = Singleton<InvenManager>.Instance.GetEquipGolfBag();
				AddItem(tempItem, ListInven);

				tempItem = Singleton<InvenManager>.Instance.GetEquipCover();
				AddItem(tempItem, ListInven);

				tempItem = Singleton<InvenManager>.Instance.GetFirstClubItem(true);
				// InvenManager hands out items one at a time through a first/next cursor, and null
				// ends the walk. Each category runs its own loop.
				while (tempItem != null)
				{
					AddItem(tempItem, ListInven);
					tempItem = Singleton<InvenManager>.Instance.GetNextClubItem();
				}

				tempItem = Singleton<InvenManager>.Instance.GetFirstGolfBagItem();
				while(tempItem != null)
				{
					AddItem(tempItem, ListInven);
					tempItem = Singleton<InvenManager>.Instance.GetNextGolfBagItem();
				}

				tempItem = Singleton<InvenManager>.Instance.GetFirstCoverItem();
				while(tempItem != null)
				{
					AddItem(tempItem, ListInven);
					tempItem = Singleton<InvenManager>.Instance.GetNextCoverItem();
				}
			}
			break;
		case UI_EnchantRightTapMenu.TapType.CLUB:
			// 클럽, 클럽 제조사 장착 아이템
			{
				tempItem = Singleton<InvenManager>.Instance.GetEquipClub();
				AddItem(tempItem, ListInven);

				tempItem = Singleton<InvenManager>.Instance.GetFirstClubItem(true);
				while(tempItem != null)
				{
					AddItem(tempItem, ListInven);
					tempItem = Singleton<InvenManager>.Instance.GetNextClubItem();
				}
			}
			break;
		case UI_EnchantRightTapMenu.TapType.GOLFBAG:
			// 골프백 장착 아이템
			{
				tempItem = Singleton<InvenManager>.Instance.GetEquipGolfBag();
				AddItem(tempItem, ListInven);

				tempItem = Singleton<InvenManager>.Instance.GetFirstGolfBagItem();
				while(tempItem != null)
				{
					AddItem(tempItem, ListInven);
					tempItem = Singleton<InvenManager>.Instance.GetNextGolfBagItem();
				}
			}
			break;
		case UI_EnchantRightTapMenu.TapType.COVER:
			// 커버 장착 아이템
			{
				tempItem = Singleton<InvenManager>.Instance.GetEquipCover();
				AddItem(tempItem, ListInven);

				tempItem = Singleton<InvenManager>.Instance.GetFirstCoverItem();
				while(tempItem != null)
				{
					AddItem(tempItem, ListInven);
					tempItem = Singleton<InvenManager>.Instance.GetNextCoverItem();
				}
			}
			break;
		}

		// The gathering order above does not matter, because the Sort comparison alone sets the
		// final order.
		ListInven.Sort(Sort);
		return ListInven;
	}

	private void		AddItem(InvenEquipmentItem item, List<InvenEquipmentItem> list)
	{
		// Skips null results from the equip getters and items already in the list by List.Contains
		// equality.
		if(item != null && !list.Contains(item))
		{
			list.Add(item);
		}
	}

	// 장착여부, 강화단계, 분류, 강화수치, 아이템ID
	private int Sort(InvenEquipmentItem xItem, InvenEquipmentItem yItem)
	{
		// equip
		bool isXEquip = Singleton<InvenManager>.Instance.IsEquipItem(xItem);
		bool isYEquip = Singleton<InvenManager>.Instance.IsEquipItem(yItem);

		// bool.CompareTo ranks true above false, and the negation puts equipped items first.
		if(-isXEquip.CompareTo(isYEquip) != 0)
			return -isXEquip.CompareTo(isYEquip);

		// Negated, so a higher rank comes earlier. For example, rank 5 against rank 3 gives -1.
		if(-xItem.m_EquipInven.itemRank.CompareTo(yItem.m_EquipInven.itemRank) != 0)
			return -xItem.m_EquipInven.itemRank.CompareTo(yItem.m_EquipInven.itemRank);

		// Not negated, so item types run in ascending order.
		if(xItem.m_ItemType.CompareTo(yItem.m_ItemType) != 0)
			return xItem.m_ItemType.CompareTo(yItem.m_ItemType);

		// Negated, so a higher enchant level comes earlier.
		if(-xItem.m_EquipInven.enchantInfo.enchantLevel.CompareTo(yItem.m_EquipInven.enchantInfo.enchantLevel) != 0)
			return -xItem.m_EquipInven.enchantInfo.enchantLevel.CompareTo(yItem.m_EquipInven.enchantInfo.enchantLevel);

        // Compares the compose grade looked up from each item's first option index, higher first.
        // Every item compared here must have at least one option.
        if (-Singleton<EnchantManager>.Instance.GetComposeGrade(xItem.m_ItemType, xItem.m_EquipInven.option[0].currentIndex).CompareTo(Singleton<EnchantManager>.Instance.GetComposeGrade(yItem.m_ItemType, yItem.m_EquipInven.option[0].currentIndex)) != 0)
            return -Singleton<EnchantManager>.Instance.GetComposeGrade(xItem.m_ItemType, xItem.m_EquipInven.option[0].currentIndex).CompareTo(Singleton<EnchantManager>.Instance.GetComposeGrade(yItem.m_ItemType, yItem.m_EquipInven.option[0].currentIndex));

		// Last tie-break is a higher item ID first. Only items matching on every key return 0.
		if(-xItem.m_Item.m_iID.CompareTo(yItem.m_Item.m_iID) != 0)
			return -xItem.m_Item.m_iID.CompareTo(yItem.m_Item.m_iID);

		return 0;
	}
}
