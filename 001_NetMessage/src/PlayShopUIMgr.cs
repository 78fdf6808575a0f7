/*
 * Sorts play shop entries and tracks the shop's equipment slot buttons. ItemComparer puts
 * ITEM_EQUIP entries first, then higher grade, then, for club, golf ball bag and character items,
 * a higher ability sum, then a higher enchant level. PlayShopUIManager is a singleton registry.
 * The background control registers its slot buttons, its scroll and itself here. The close, start
 * and slot controls then reach each other through it. The list is emptied when the shop root is
 * destroyed.
 */
using System.Collections.Generic;
using gs;
using UnityEngine;
using UnityEngine.UI;
using NetMessage;
using System.Collections;

/// <summary>
/// Gives a descending order: a negative result places a before b.
/// </summary>
public class ItemComparer : IComparer<PlayShopDataViewItem>
{
	public int Compare(PlayShopDataViewItem a, PlayShopDataViewItem b)
	{
		// The same reference is equal to itself, so no item lookup is needed.
		if ((object)a == (object)b)
		{
			return 0;
		}
		ItemBase item = Singleton<ItemManager>.Instance.GetItem(a._nItemId);
		ItemBase item2 = Singleton<ItemManager>.Instance.GetItem(b._nItemId);
		// An ITEM_EQUIP entry on the left goes first without any grade check. Only then is the
		// right side checked.
		if (a._eShopType == PlayShopDataViewItem.ePLAYSHOPITEMTYPE.ITEM_EQUIP)
		{
			return -1;
		}
		if (b._eShopType == PlayShopDataViewItem.ePLAYSHOPITEMTYPE.ITEM_EQUIP)
		{
			return 1;
		}
		// Higher grade sorts earlier. For example, grade 3 against grade 1 returns -1.
		if (item.m_eItemGrade > item2.m_eItemGrade)
		{
			return -1;
		}
		if (item.m_eItemGrade < item2.m_eItemGrade)
		{
			return 1;
		}
		// Ability and enchant tie-breakers use the inventory slot in _shInvenIndex. Other item
		// types of equal grade compare as equal.
		switch ((eITEM_TYPE)item.m_eItemType)
		{
		case eITEM_TYPE.ITEM_CLUB:
		{
			InvenClubItem clubItem3 = Singleton<InvenManager>.Instance.GetClubItem(a._shInvenIndex);
			InvenClubItem clubItem4 = Singleton<InvenManager>.Instance.GetClubItem(b._shInvenIndex);
			// If either inventory lookup fails, the pair is treated as equal rather than ordered.
			if (clubItem3 == null || clubItem4 == null)
			{
				return 0;
			}
			// The ability sums are compared first. For example, sums of 10 against 12 return 1, so
			// a sorts after b.
			if (GetAllAlbility(clubItem3.GetAbility()) < GetAllAlbility(clubItem4.GetAbility()))
			{
				return 1;
			}
			if (GetAllAlbility(clubItem3.GetAbility()) > GetAllAlbility(clubItem4.GetAbility()))
			{
				return -1;
			}
			// Enchant level is compared only when the ability sums tie.
			if (((EQUIPITEM)clubItem3.m_Inven).enchantInfo.enchantLevel < ((EQUIPITEM)clubItem4.m_Inven).enchantInfo.enchantLevel)
			{
				return 1;
			}
			if (((EQUIPITEM)clubItem3.m_Inven).enchantInfo.enchantLevel > ((EQUIPITEM)clubItem4.m_Inven).enchantInfo.enchantLevel)
			{
				return -1;
			}
			break;
		}
		case eITEM_TYPE.ITEM_GOLFBALLBAG:
		{
			InvenGolfBagItem golfBagItem = Singleton<InvenManager>.Instance.GetGolfBagItem(a._shInvenIndex);
			InvenGolfBagItem golfBagItem2 = Singleton<InvenManager>.Instance.GetGolfBagItem(b._shInvenIndex);
			if (golfBagItem == null || golfBagItem2 == null)
			{
				return 0;
			}
			if (GetAllAlbility(golfBagItem.GetAbility()) < GetAllAlbility(golfBagItem2.GetAbility()))
			{
				return 1;
			}
			if (GetAllAlbility(golfBagItem.GetAbility()) > GetAllAlbility(golfBagItem2.GetAbility()))
			{
				return -1;
			}
			if (((EQUIPITEM)golfBagItem.m_Inven).enchantInfo.enchantLevel < ((EQUIPITEM)golfBagItem2.m_Inven).enchantInfo.enchantLevel)
			{
				return 1;
			}
			if (((EQUIPITEM)golfBagItem.m_Inven).enchantInfo.enchantLevel > ((EQUIPITEM)golfBagItem2.m_Inven).enchantInfo.enchantLevel)
			{
				return -1;
			}
			break;
		}
		case eITEM_TYPE.ITEM_CHARACTER:
		{
			InvenCoverItem coverItem = Singleton<InvenManager>.Instance.GetCoverItem(a._shInvenIndex);
			InvenCoverItem coverItem2 = Singleton<InvenManager>.Instance.GetCoverItem(b._shInvenIndex);
			if (coverItem == null || coverItem2 == null)
			{
				return 0;
			}
			if (GetAllAlbility(coverItem.GetAbility()) < GetAllAlbility(coverItem2.GetAbility()))
			{
				return 1;
			}
			if (GetAllAlbility(coverItem.GetAbility()) > GetAllAlbility(coverItem2.GetAbility()))
			{
				return -1;
			}
			if (((EQUIPITEM)coverItem.m_Inven).enchantInfo.enchantLevel < ((EQUIPITEM)coverItem2.m_Inven).enchantInfo.enchantLevel)
			{
				return 1;
			}
			if (((EQUIPITEM)coverItem.m_Inven).enchantInfo.enchantLevel > ((EQUIPITEM)coverItem2.m_Inven).enchantInfo.enchantLevel)
			{
				return -1;
			}
			break;
		}
		}
		return 0;
	}

	/// <summary>
	/// Adds every element of the array. For example, {3, 5, 2, 0} gives 10, and an empty array
	/// gives 0.
	/// </summary>
	public int GetAllAlbility(int[] abt)
	{
		int num = 0;
		foreach (int num2 in abt)
		{
			num += num2;
		}
		return num;
	}
}

internal class PlayShopUIManager : Singleton<PlayShopUIManager>
{
	/// <summary>
	/// Holds the slot buttons in the order they were added. It is filled by the UI_PlayShop2BG
	/// constructor.
	/// </summary>
	protected List<UI_PlayShopEquipBase> _listPlayShopItemUIs = new List<UI_PlayShopEquipBase>();

	/// <summary>
	/// Maps a slot type to a scroll page index. SetPage only moves the scroll for types present
	/// here.
	/// </summary>
	public Dictionary<UI_PlayShopEquipBase.eEquipBtnType, int> _dicPlayShopPage = new Dictionary<UI_PlayShopEquipBase.eEquipBtnType, int>();

	public UI_PlayShopShopScroll _mPlayShopShopScroll;

	public UI_PlayShop2BG _mBGControl;

	/// <summary>
	/// Null controls are ignored, so every stored entry can be dereferenced in the loops below.
	/// </summary>
	public void AddShopItemUIs(UI_PlayShopEquipBase control)
	{
		if (control != null)
		{
			_listPlayShopItemUIs.Add(control);
		}
	}

	/// <summary>
	/// Cancels the selection on every slot. This removes each slot's release button and resets its
	/// click count.
	/// </summary>
	public void ClearClickPlayShopItemUis()
	{
		for (int i = 0; i < _listPlayShopItemUIs.Count; i++)
		{
			_listPlayShopItemUIs[i].ClickCancled();
		}
	}

	/// <summary>
	/// Reloads the shop data first, so that each slot's SetItemInfo reads current values. It then
	/// refreshes matching slots, or all of them for ALL.
	/// </summary>
	public void RefreshShopItemUIs(UI_PlayShopEquipBase.eEquipBtnType equipType)
	{
		Singleton<PlayShopMgr>.Instance.RefreshPlayShop2Item();
		for (int i = 0; i < _listPlayShopItemUIs.Count; i++)
		{
			if (_listPlayShopItemUIs[i].eBtnType == equipType || equipType == UI_PlayShopEquipBase.eEquipBtnType.ALL)
			{
				_listPlayShopItemUIs[i].SetItemInfo();
				_listPlayShopItemUIs[i].ReleaseBtnClicked();
				Singleton<PlayShopMgr>.Instance.SetOpenAbility();
			}
		}
		// The scroll is optional here. It is rebuilt only if one has been registered.
		if (_mPlayShopShopScroll != null)
		{
			_mPlayShopShopScroll.CreatePlayShopScroll();
		}
		// Clears the pending selection and the changed-stat flag after the refresh.
		Singleton<PlayShopMgr>.Instance.PlayShop2SelectData = null;
		Singleton<PlayShopMgr>.Instance.SetChangedStat2(false);
	}

	public void SetPage(UI_PlayShopEquipBase.eEquipBtnType eEquipType)
	{
		if (_dicPlayShopPage.ContainsKey(eEquipType))
		{
			_mPlayShopShopScroll.SetPage(_dicPlayShopPage[eEquipType]);
		}
	}

	/// <summary>
	/// Called from UI_PlayShop2.onDestroy. Without it, destroyed slots would stay in the list when
	/// the shop is built again.
	/// </summary>
	public void ClearShopItemUIs()
	{
		_listPlayShopItemUIs.Clear();
	}
}
