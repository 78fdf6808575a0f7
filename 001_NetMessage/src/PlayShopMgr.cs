/*
 * Loads the play shop tables from the GAMEDATA/PlayShopScript XML once, when the singleton is
 * first created, then builds per-slot lists of selectable gear for a single-player tournament or a
 * multiplayer room. Each slot's list holds the equipped item first, then unequipped inventory
 * items, then the shop goods configured for that tournament or level range; the _nCur indexes
 * point into these lists and CheckItemState validates them. SetOpenAbility records the player's
 * current stats as both the baseline and the preview. SetChangedStat2 then recomputes only the
 * preview for PlayShop2SelectData, and GetChangedAbilityData returns the difference. Purchases
 * park their item in PlayShop2BuyData until ResetBuyEquip sends the release or equip request for
 * it.
 */
using System.Collections.Generic;
using System.Xml;
using gs;
using NetMessage;
using UnityEngine;

/// <summary>
/// All state here sits on the single Singleton&lt;PlayShopMgr&gt;.Instance, and several methods
/// below reach their own fields through that instance. List contents and indexes left by one caller
/// are exactly what the next caller sees.
/// </summary>
public class PlayShopMgr : Singleton<PlayShopMgr>
{
	/// <summary>
	/// CheckItemState sets these in a fixed priority order: a use item is checked first, then the
	/// club, then the bag. ClearPlayShopItem resets the value to ERROR_NONE.
	/// </summary>
	public enum ePLAYSHOP_ERROR
	{
		ERROR_NONE = 0,
		ERROR_USEITEM_CHECK = 1,
		ERROR_CLUB_CHECK = 2,
		ERROR_CLUBBAG_CHECK = 3
	}

	/// <summary>
	/// SINGLE_PLAY is an alias with value 0, so it compares equal to SINGLE. RefreshPlayShop2Item
	/// only tells the values 0 and 1 apart.
	/// </summary>
	public enum ePLAYSHOP_STATE
	{
		SINGLE = 0,
		MULTI = 1,
		SINGLE_PLAY = SINGLE
	}

	/// <summary>
	/// Passed to IsHaveExceptionItemId to choose which exception list of a PlayShopDataBase entry
	/// is consulted.
	/// </summary>
	public enum ePLAYSHOP_ITEM
	{
		CLUB = 0,
		CLUB_BAG = 1,
		PIN = 2,
		BALL = 3
	}

	private UI_PlayShop2 _mPlayShop2;

	/// <summary>
	/// The _nStart fields hold the list index of the equipped item at the time the list was built.
	/// The _nCur fields hold the current selection, and CheckItemState indexes the lists with them.
	/// ClearPlayShopItem sets all eight to 0.
	/// </summary>
	public int _nStartClubPlayShopItem;

	public int _nStartClubbagPlayShopItem;

	public int _nStartPinPlayShopItem;

	public int _nStartBallPlayShopItem;

	public int _nCurClubPlayShopItem;

	public int _nCurClubbagPlayShopItem;

	public int _nCurPinPlayShopItem;

	public int _nCurBallPlayShopItem;

	/// <summary>
	/// Set by SetSinglePlayShopItem before the tournament is looked up, so even an unknown index is
	/// remembered and reused by RefreshPlayShop2Item.
	/// </summary>
	private int nPreTournamentIndex;

	private ePLAYSHOP_STATE ePrePlayShopState = ePLAYSHOP_STATE.SINGLE;

	private ePLAYSHOP_ERROR ePlayShopError;

	protected bool _bStartSingleGame;

	protected int _nPlayShopBuyItemId;

	protected sbyte _sbPlayShopBuyInventoryIndex;

	/// <summary>
	/// The item currently previewed by SetChangedStat2. When it is null, or its item id is not
	/// found, every slot falls back to the equipped gear.
	/// </summary>
	protected PlayShopDataViewItem _mPlayShop2SelectData;

	/// <summary>
	/// The bought item waiting to be equipped. ResetBuyEquip consumes it and then sets it back to
	/// null.
	/// </summary>
	protected PlayShopDataViewItem _mPlayShop2BuyData;

	/// <summary>
	/// Keyed by tournament index. Dictionary.Add throws on a duplicate key, so two Career_Set
	/// entries with the same index stop Parse with an exception.
	/// </summary>
	private Dictionary<int, PlayShopDataSingle> _dicSingleData = new Dictionary<int, PlayShopDataSingle>();

	/// <summary>
	/// Kept in XML order. Both scans in SetMultiPlayShopItem take the first entry whose level range
	/// contains the player's level, so overlapping ranges resolve to the earlier entry.
	/// </summary>
	private List<PlayShopDataMulti> _listMultiData = new List<PlayShopDataMulti>();

	private Dictionary<int, PlayShopDataBuySet> _dicBuySet = new Dictionary<int, PlayShopDataBuySet>();

	/// <summary>
	/// Holds several entries per effect type. GetEffectValue scans the entries under one type for a
	/// matching item id.
	/// </summary>
	private MultiSortedDictionary<PlayShopDataEffect.ePlayShopEffect, PlayShopDataEffect> _dicEffect = new MultiSortedDictionary<PlayShopDataEffect.ePlayShopEffect, PlayShopDataEffect>();

	/// <summary>
	/// Kept in XML order. GetExpShopId uses each entry's _nUserExp as the upper bound of its
	/// bracket and the previous entry's value as the lower bound.
	/// </summary>
	private List<PlayShopDataExp> _listExpInfos = new List<PlayShopDataExp>();

	/// <summary>
	/// ClearPlayShopItem does not reset this object, so when SetPlayShopBestItem finds no goods the
	/// previous best item stays in place.
	/// </summary>
	public PlayShopDataViewItem _mCurBestItems = new PlayShopDataViewItem();

	/// <summary>
	/// The five slot lists are rebuilt on every Set call: equipped item first, then inventory
	/// items, then shop goods.
	/// </summary>
	public List<PlayShopDataViewItem> _listCurClubItems = new List<PlayShopDataViewItem>();

	public List<PlayShopDataViewItem> _listCurClubBagItems = new List<PlayShopDataViewItem>();

	public List<PlayShopDataViewItem> _listCurPinItems = new List<PlayShopDataViewItem>();

	public List<PlayShopDataViewItem> _listCurBallItems = new List<PlayShopDataViewItem>();

	public List<PlayShopDataViewItem> _listCurCoverItems = new List<PlayShopDataViewItem>();

	/// <summary>
	/// Starts true. It is only stored and returned here.
	/// </summary>
	private bool _bWorldRankingLoadingFlag = true;

	/// <summary>
	/// _mStartStat is the baseline from SetOpenAbility, and _mChangeStat is the preview. Their
	/// difference is computed in GetChangedAbilityData.
	/// </summary>
	protected PlayShopDataViewAbaility _mStartStat = new PlayShopDataViewAbaility();

	protected PlayShopDataViewAbaility _mChangeStat = new PlayShopDataViewAbaility();

	public bool WorldRankingLoadingFlag
	{
		get
		{
			return _bWorldRankingLoadingFlag;
		}
		set
		{
			_bWorldRankingLoadingFlag = value;
		}
	}

	public int PreTournamentIndex
	{
		get
		{
			return nPreTournamentIndex;
		}
	}

	public ePLAYSHOP_STATE PrePlayShopState
	{
		get
		{
			return ePrePlayShopState;
		}
	}

	public ePLAYSHOP_ERROR PlayShopError
	{
		get
		{
			return ePlayShopError;
		}
		set
		{
			ePlayShopError = value;
		}
	}

	public UI_PlayShop2 PlayShop2Root
	{
		get
		{
			return _mPlayShop2;
		}
		set
		{
			_mPlayShop2 = value;
		}
	}

	public PlayShopDataViewAbaility StartStat
	{
		get
		{
			return _mStartStat;
		}
		set
		{
			_mStartStat = value;
		}
	}

	public PlayShopDataViewAbaility ChangeStat
	{
		get
		{
			return _mChangeStat;
		}
		set
		{
			_mChangeStat = value;
		}
	}

	public bool bStartSingleGame
	{
		get
		{
			return _bStartSingleGame;
		}
		set
		{
			_bStartSingleGame = value;
		}
	}

	public int PlayShopBuyItemId
	{
		get
		{
			return _nPlayShopBuyItemId;
		}
		set
		{
			_nPlayShopBuyItemId = value;
		}
	}

	public sbyte PlayShopBuyInventoryIndex
	{
		get
		{
			return _sbPlayShopBuyInventoryIndex;
		}
		set
		{
			_sbPlayShopBuyInventoryIndex = value;
		}
	}

	public PlayShopDataViewItem PlayShop2SelectData
	{
		get
		{
			return _mPlayShop2SelectData;
		}
		set
		{
			_mPlayShop2SelectData = value;
		}
	}

	public PlayShopDataViewItem PlayShop2BuyData
	{
		get
		{
			return _mPlayShop2BuyData;
		}
		set
		{
			_mPlayShop2BuyData = value;
		}
	}

	/// <summary>
	/// Creating the singleton instance triggers the XML load, so the data tables are filled before
	/// any other member runs.
	/// </summary>
	public PlayShopMgr()
	{
		Parse("GAMEDATA/PlayShopScript");
	}

	/// <summary>
	/// Reads five sections into their own collections and skips any node whose own Parse returns
	/// false. It returns true in every case. A second call appends to the lists and re-adds the
	/// dictionary keys, which throws on the first repeated key.
	/// </summary>
	public bool Parse(string strFile)
	{
		XMLDoc xMLDoc = new XMLDoc(strFile, false);
		XmlNodeList xmlNodeList = xMLDoc.SelectNodes("/db/Career_Set/PlayShop_Info");
		foreach (XmlNode item in xmlNodeList)
		{
			PlayShopDataSingle playShopDataSingle = new PlayShopDataSingle();
			if (((PlayShopDataBase)playShopDataSingle).Parse(item))
			{
				_dicSingleData.Add(playShopDataSingle._nTournamentIndex, playShopDataSingle);
			}
		}
		XmlNodeList xmlNodeList2 = xMLDoc.SelectNodes("/db/Multi_Set/PlayShop_Info");
		foreach (XmlNode item2 in xmlNodeList2)
		{
			PlayShopDataMulti playShopDataMulti = new PlayShopDataMulti();
			if (((PlayShopDataBase)playShopDataMulti).Parse(item2))
			{
				_listMultiData.Add(playShopDataMulti);
			}
		}
		XmlNodeList xmlNodeList3 = xMLDoc.SelectNodes("/db/Buy_Set/PlayShop_Info");
		foreach (XmlNode item3 in xmlNodeList3)
		{
			PlayShopDataBuySet playShopDataBuySet = new PlayShopDataBuySet();
			if (playShopDataBuySet.Parse(item3))
			{
				_dicBuySet.Add(playShopDataBuySet._nItemId, playShopDataBuySet);
			}
		}
		XmlNodeList xmlNodeList4 = xMLDoc.SelectNodes("/db/Effect_Set/PlayShop_Info");
		foreach (XmlNode item4 in xmlNodeList4)
		{
			PlayShopDataEffect playShopDataEffect = new PlayShopDataEffect();
			if (playShopDataEffect.Parse(item4))
			{
				_dicEffect.Add(playShopDataEffect._eEffect, playShopDataEffect);
			}
		}
		XmlNodeList xmlNodeList5 = xMLDoc.SelectNodes("/db/Exp_Set/Exp_Info");
		foreach (XmlNode item5 in xmlNodeList5)
		{
			PlayShopDataExp playShopDataExp = new PlayShopDataExp();
			if (playShopDataExp.Parse(item5))
			{
				_listExpInfos.Add(playShopDataExp);
			}
		}
		return true;
	}

	/// <summary>
	/// Rebuilds the lists in whichever mode was used last, with isAddECT left false. It does
	/// nothing while PlayShop2Root is null.
	/// </summary>
	public void RefreshPlayShop2Item()
	{
		if (!(PlayShop2Root == null))
		{
			if (ePrePlayShopState == ePLAYSHOP_STATE.SINGLE)
			{
				SetSinglePlayShopItem(nPreTournamentIndex);
			}
			else if (ePrePlayShopState == ePLAYSHOP_STATE.MULTI)
			{
				SetMultiPlayShopItem();
			}
		}
	}

	/// <summary>
	/// Refills only the owned-item entries; the shop goods and the best item are not added again.
	/// The indexes are not reset first, and the owned-item pass overwrites an index only for slots
	/// that have an equipped item.
	/// </summary>
	public void RefreshPlayShopItemList(bool isAddECT = false)
	{
		_listCurClubItems.Clear();
		_listCurClubBagItems.Clear();
		_listCurPinItems.Clear();
		_listCurBallItems.Clear();
		_listCurCoverItems.Clear();
		SetPlayShopItemMyItem(isAddECT);
	}

	/// <summary>
	/// Empties all five lists and zeroes both index sets before a rebuild. Every Set call starts
	/// here, so no entries from a previous tournament remain.
	/// </summary>
	public void ClearPlayShopItem()
	{
		_listCurClubItems.Clear();
		_listCurClubBagItems.Clear();
		_listCurPinItems.Clear();
		_listCurBallItems.Clear();
		_listCurCoverItems.Clear();
		_nCurClubPlayShopItem = (_nStartClubPlayShopItem = 0);
		_nCurClubbagPlayShopItem = (_nStartClubbagPlayShopItem = 0);
		_nCurPinPlayShopItem = (_nStartPinPlayShopItem = 0);
		_nCurBallPlayShopItem = (_nStartBallPlayShopItem = 0);
		PlayShopError = ePLAYSHOP_ERROR.ERROR_NONE;
	}

	/// <summary>
	/// The mode and index are recorded before the lookup. An unknown tournament therefore leaves
	/// SINGLE mode, empty lists and a false result. The call order puts the best item first, then
	/// owned items, then shop goods, which sets each list's order.
	/// </summary>
	public bool SetSinglePlayShopItem(int nTournamentIndex, bool isAddECT = false)
	{
		ClearPlayShopItem();
		nPreTournamentIndex = nTournamentIndex;
		ePrePlayShopState = ePLAYSHOP_STATE.SINGLE;
		if (!_dicSingleData.ContainsKey(nTournamentIndex))
		{
			return false;
		}
		PlayShopDataSingle playShopData = _dicSingleData[nTournamentIndex];
		SetPlayShopBestItem(playShopData);
		SetPlayShopItemMyItem(isAddECT);
		SetPlayShopData(playShopData);
		return true;
	}

	/// <summary>
	/// The player's level picks the first Multi_Set entry with _nMinLv &lt;= level &lt;= _nMaxLv.
	/// For example, level 15 matches an entry with 10..20 ahead of one with 15..30. With no match,
	/// only owned items are listed. The method returns true in every case, and the mode is recorded
	/// last.
	/// </summary>
	public bool SetMultiPlayShopItem(bool isAddECT = false)
	{
		ClearPlayShopItem();
		int level = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level;
		foreach (PlayShopDataMulti listMultiDatum in _listMultiData)
		{
			if (listMultiDatum._nMinLv <= level && listMultiDatum._nMaxLv >= level)
			{
				SetPlayShopBestItem(listMultiDatum);
				break;
			}
		}
		SetPlayShopItemMyItem(isAddECT);
		foreach (PlayShopDataMulti listMultiDatum2 in _listMultiData)
		{
			if (listMultiDatum2._nMinLv <= level && listMultiDatum2._nMaxLv >= level)
			{
				SetPlayShopData(listMultiDatum2);
				break;
			}
		}
		ePrePlayShopState = ePLAYSHOP_STATE.MULTI;
		return true;
	}

	/// <summary>
	/// A null entry, or goods that GetGoods cannot find, leaves _mCurBestItems unchanged. Its count
	/// is the goods' buy value.
	/// </summary>
	private void SetPlayShopBestItem(PlayShopDataBase playShopData)
	{
		if (playShopData == null)
		{
			return;
		}
		GoodsBase goods = Singleton<GoodsManager>.Instance.GetGoods(playShopData._nBestShopId);
		if (goods != null)
		{
			_mCurBestItems._eShopType = PlayShopDataViewItem.ePLAYSHOPITEMTYPE.ITEM_SHOP;
			_mCurBestItems._nIndex = goods.m_iGoodsID;
			_mCurBestItems._nItemId = goods.m_Item.m_iID;
			_mCurBestItems._nCount = goods.m_iBuyValue;
			_mCurBestItems._Goods = goods;
		}
	}

	/// <summary>
	/// One shared instance is added to all five lists, so a change to it through one list shows in
	/// the others.
	/// </summary>
	private void SetPlayShopEmptyItem()
	{
		PlayShopDataViewItem item = new PlayShopDataViewItem
		{
			_eShopType = PlayShopDataViewItem.ePLAYSHOPITEMTYPE.ITEM_EMPTY
		};
		_listCurClubItems.Add(item);
		_listCurClubBagItems.Add(item);
		_listCurPinItems.Add(item);
		_listCurBallItems.Add(item);
		_listCurCoverItems.Add(item);
	}

	/// <summary>
	/// Walks the equipped item and the inventory for each slot through InvenManager's first/next
	/// cursor methods. Each while loop ends when the next call returns null. Because the lists
	/// start empty after ClearPlayShopItem, an equipped item always lands at index 0.
	/// </summary>
	private void SetPlayShopItemMyItem(bool isAddECT = false)
	{
		InvenClubItem invenClubItem = Singleton<InvenManager>.Instance.GetEquipClub();
		if (invenClubItem != null)
		{
			PlayShopDataViewItem playShopDataViewItem = new PlayShopDataViewItem
			{
				_eShopType = PlayShopDataViewItem.ePLAYSHOPITEMTYPE.ITEM_EQUIP,
				_nIndex = invenClubItem.m_iItemID,
				_nItemId = invenClubItem.m_iItemID,
				_shInvenIndex = invenClubItem.m_shInvenIndex,
				_nCount = 1,
				_Goods = Singleton<GoodsManager>.Instance.GetGoods(invenClubItem.m_iItemID)
			};
			_listCurClubItems.Add(playShopDataViewItem);
			// An equipped club added to an empty list gives Count 1, so both the start and current
			// club indexes become 0.
			_nStartClubPlayShopItem = (_nCurClubPlayShopItem = _listCurClubItems.Count - 1);
		}
		InvenClubItem invenClubItem2 = Singleton<InvenManager>.Instance.GetFirstClubItem(true);
		while (invenClubItem2 != null)
		{
			// The equipped club was added above, so it is skipped here to avoid a second entry.
			if (!Singleton<InvenManager>.Instance.IsEquipClub(invenClubItem2.m_shInvenIndex))
			{
				_listCurClubItems.Add(new PlayShopDataViewItem
				{
					_eShopType = PlayShopDataViewItem.ePLAYSHOPITEMTYPE.ITEM_INVEN,
					_nIndex = invenClubItem2.m_iItemID,
					_nItemId = invenClubItem2.m_iItemID,
					_shInvenIndex = invenClubItem2.m_shInvenIndex,
					_nCount = 1,
					_Goods = Singleton<GoodsManager>.Instance.GetGoods(invenClubItem2.m_iItemID)
				});
			}
			invenClubItem2 = Singleton<InvenManager>.Instance.GetNextClubItem();
		}
		InvenGolfBagItem invenGolfBagItem = Singleton<InvenManager>.Instance.GetEquipGolfBag();
		if (invenGolfBagItem != null)
		{
			PlayShopDataViewItem playShopDataViewItem2 = new PlayShopDataViewItem
			{
				_eShopType = PlayShopDataViewItem.ePLAYSHOPITEMTYPE.ITEM_EQUIP,
				_nIndex = invenGolfBagItem.m_iItemID,
				_nItemId = invenGolfBagItem.m_iItemID,
				_shInvenIndex = invenGolfBagItem.m_shInvenIndex,
				_nCount = 1,
				_Goods = Singleton<GoodsManager>.Instance.GetGoods(invenGolfBagItem.m_iItemID)
			};
			_listCurClubBagItems.Add(playShopDataViewItem2);
			_nStartClubbagPlayShopItem = (_nCurClubbagPlayShopItem = _listCurClubBagItems.Count - 1);
		}
		InvenGolfBagItem invenGolfBagItem2 = Singleton<InvenManager>.Instance.GetFirstGolfBagItem();
		while (invenGolfBagItem2 != null)
		{
			if (!Singleton<InvenManager>.Instance.IsEquipGolfBag(invenGolfBagItem2.m_shInvenIndex))
			{
				_listCurClubBagItems.Add(new PlayShopDataViewItem
				{
					_eShopType = PlayShopDataViewItem.ePLAYSHOPITEMTYPE.ITEM_INVEN,
					_nIndex = invenGolfBagItem2.m_iItemID,
					_nItemId = invenGolfBagItem2.m_iItemID,
					_shInvenIndex = invenGolfBagItem2.m_shInvenIndex,
					_nCount = 1,
					_Goods = Singleton<GoodsManager>.Instance.GetGoods(invenGolfBagItem2.m_iItemID)
				});
			}
			invenGolfBagItem2 = Singleton<InvenManager>.Instance.GetNextGolfBagItem();
		}
		InvenCoverItem invenCoverItem = Singleton<InvenManager>.Instance.GetEquipCover();
		if (invenCoverItem != null)
		{
			PlayShopDataViewItem playShopDataViewItem3 = new PlayShopDataViewItem
			{
				_eShopType = PlayShopDataViewItem.ePLAYSHOPITEMTYPE.ITEM_EQUIP,
				_nIndex = invenCoverItem.m_iItemID,
				_nItemId = invenCoverItem.m_iItemID,
				_shInvenIndex = invenCoverItem.m_shInvenIndex,
				_nCount = 1,
				_Goods = Singleton<GoodsManager>.Instance.GetGoods(invenCoverItem.m_iItemID)
			};
			_listCurCoverItems.Add(playShopDataViewItem3);
			_nStartClubbagPlayShopItem = (_nCurClubbagPlayShopItem = _listCurCoverItems.Count - 1);
		}
		InvenCoverItem invenCoverItem2 = Singleton<InvenManager>.Instance.GetFirstCoverItem();
		while (invenCoverItem2 != null)
		{
			if (!Singleton<InvenManager>.Instance.IsEquipCover(invenCoverItem2.m_shInvenIndex))
			{
				_listCurCoverItems.Add(new PlayShopDataViewItem
				{
					_eShopType = PlayShopDataViewItem.ePLAYSHOPITEMTYPE.ITEM_INVEN,
					_nIndex = invenCoverItem2.m_iItemID,
					_nItemId = invenCoverItem2.m_iItemID,
					_shInvenIndex = invenCoverItem2.m_shInvenIndex,
					_nCount = 1,
					_Goods = Singleton<GoodsManager>.Instance.GetGoods(invenCoverItem2.m_iItemID)
				});
			}
			invenCoverItem2 = Singleton<InvenManager>.Instance.GetNextCoverItem();
		}
		// Pins are use items of type USEITEM_TYPE_BOOST, and their count is the stack size in the
		// inventory. The equipped pin is listed only when isAddECT is true, but the indexes are
		// set either way. On an empty list, Count - 1 gives -1.
		InvenUseItem invenUseItem = Singleton<InvenManager>.Instance.GetEquipUse(eUSEITEM_TYPE.USEITEM_TYPE_BOOST);
		if (invenUseItem != null)
		{
			PlayShopDataViewItem playShopDataViewItem4 = new PlayShopDataViewItem
			{
				_eShopType = PlayShopDataViewItem.ePLAYSHOPITEMTYPE.ITEM_EQUIP,
				_nIndex = invenUseItem.m_iItemID,
				_nItemId = invenUseItem.m_iItemID,
				_shInvenIndex = invenUseItem.m_shInvenIndex,
				_nCount = invenUseItem.m_Inven.itemCount,
				_Goods = Singleton<GoodsManager>.Instance.GetGoods(invenUseItem.m_iItemID)
			};
			if (isAddECT)
			{
				_listCurPinItems.Add(playShopDataViewItem4);
			}
			_nStartPinPlayShopItem = (_nCurPinPlayShopItem = _listCurPinItems.Count - 1);
		}
		// The use-item cursor is shared, so each pass restarts with GetFirstUseItem. The pin pass
		// keeps only unequipped BOOST items, and the ball pass below makes its own full walk for
		// BALL items.
		InvenUseItem invenUseItem2 = Singleton<InvenManager>.Instance.GetFirstUseItem();
		while (invenUseItem2 != null)
		{
			if (invenUseItem2.m_ItemBase.m_eUseType == eUSEITEM_TYPE.USEITEM_TYPE_BOOST && !Singleton<InvenManager>.Instance.IsEquipUse(invenUseItem2.m_shInvenIndex))
			{
				_listCurPinItems.Add(new PlayShopDataViewItem
				{
					_eShopType = PlayShopDataViewItem.ePLAYSHOPITEMTYPE.ITEM_INVEN,
					_nIndex = invenUseItem2.m_iItemID,
					_nItemId = invenUseItem2.m_iItemID,
					_shInvenIndex = invenUseItem2.m_shInvenIndex,
					_nCount = invenUseItem2.m_Inven.itemCount,
					_Goods = Singleton<GoodsManager>.Instance.GetGoods(invenUseItem2.m_iItemID)
				});
			}
			invenUseItem2 = Singleton<InvenManager>.Instance.GetNextUseItem();
		}
		InvenUseItem invenUseItem3 = Singleton<InvenManager>.Instance.GetEquipUse(eUSEITEM_TYPE.USEITEM_TYPE_BALL);
		if (invenUseItem3 != null)
		{
			PlayShopDataViewItem playShopDataViewItem5 = new PlayShopDataViewItem
			{
				_eShopType = PlayShopDataViewItem.ePLAYSHOPITEMTYPE.ITEM_EQUIP,
				_nIndex = invenUseItem3.m_iItemID,
				_nItemId = invenUseItem3.m_iItemID,
				_shInvenIndex = invenUseItem3.m_shInvenIndex,
				_nCount = invenUseItem3.m_Inven.itemCount,
				_Goods = Singleton<GoodsManager>.Instance.GetGoods(invenUseItem3.m_iItemID)
			};
			if (isAddECT)
			{
				_listCurBallItems.Add(playShopDataViewItem5);
			}
			_nStartBallPlayShopItem = (_nCurBallPlayShopItem = _listCurBallItems.Count - 1);
		}
		InvenUseItem invenUseItem4 = Singleton<InvenManager>.Instance.GetFirstUseItem();
		while (invenUseItem4 != null)
		{
			if (invenUseItem4.m_ItemBase.m_eUseType == eUSEITEM_TYPE.USEITEM_TYPE_BALL && !Singleton<InvenManager>.Instance.IsEquipUse(invenUseItem4.m_shInvenIndex))
			{
				_listCurBallItems.Add(new PlayShopDataViewItem
				{
					_eShopType = PlayShopDataViewItem.ePLAYSHOPITEMTYPE.ITEM_INVEN,
					_nIndex = invenUseItem4.m_iItemID,
					_nItemId = invenUseItem4.m_iItemID,
					_shInvenIndex = invenUseItem4.m_shInvenIndex,
					_nCount = invenUseItem4.m_Inven.itemCount,
					_Goods = Singleton<GoodsManager>.Instance.GetGoods(invenUseItem4.m_iItemID)
				});
			}
			invenUseItem4 = Singleton<InvenManager>.Instance.GetNextUseItem();
		}
	}

	/// <summary>
	/// Turns the configured goods ids for each slot into ITEM_SHOP entries appended after the owned
	/// items. Ids that GetGoods cannot resolve are skipped, as are goods for which
	/// IsHaveExceptionItemId returns true. Clubs and bags get count 1.
	/// </summary>
	private void SetPlayShopData(PlayShopDataBase playShopData)
	{
		for (int i = 0; i < playShopData._listClubShopId.Count; i++)
		{
			int nGoodsId = playShopData._listClubShopId[i];
			GoodsBase goods = Singleton<GoodsManager>.Instance.GetGoods(nGoodsId);
			if (goods != null && !IsHaveExceptionItemId(playShopData, ePLAYSHOP_ITEM.CLUB, goods.m_iItemID))
			{
				PlayShopDataViewItem item = new PlayShopDataViewItem
				{
					_eShopType = PlayShopDataViewItem.ePLAYSHOPITEMTYPE.ITEM_SHOP,
					_nIndex = goods.m_iGoodsID,
					_nItemId = goods.m_Item.m_iID,
					_nCount = 1,
					_Goods = goods
				};
				_listCurClubItems.Add(item);
			}
		}
		for (int j = 0; j < playShopData._listClubBagShopId.Count; j++)
		{
			int nGoodsId2 = playShopData._listClubBagShopId[j];
			GoodsBase goods2 = Singleton<GoodsManager>.Instance.GetGoods(nGoodsId2);
			if (goods2 != null && !IsHaveExceptionItemId(playShopData, ePLAYSHOP_ITEM.CLUB_BAG, goods2.m_iItemID))
			{
				PlayShopDataViewItem item2 = new PlayShopDataViewItem
				{
					_eShopType = PlayShopDataViewItem.ePLAYSHOPITEMTYPE.ITEM_SHOP,
					_nIndex = goods2.m_iGoodsID,
					_nItemId = goods2.m_Item.m_iID,
					_nCount = 1,
					_Goods = goods2
				};
				_listCurClubBagItems.Add(item2);
			}
		}
		// Pins and balls take their count from the goods' buy value, since they are bought in
		// stacks.
		for (int k = 0; k < playShopData._listPinShopId.Count; k++)
		{
			int nGoodsId3 = playShopData._listPinShopId[k];
			GoodsBase goods3 = Singleton<GoodsManager>.Instance.GetGoods(nGoodsId3);
			if (goods3 != null && !IsHaveExceptionItemId(playShopData, ePLAYSHOP_ITEM.PIN, goods3.m_iItemID))
			{
				PlayShopDataViewItem item3 = new PlayShopDataViewItem
				{
					_eShopType = PlayShopDataViewItem.ePLAYSHOPITEMTYPE.ITEM_SHOP,
					_nIndex = goods3.m_iGoodsID,
					_nItemId = goods3.m_Item.m_iID,
					_nCount = goods3.m_iBuyValue,
					_Goods = goods3
				};
				_listCurPinItems.Add(item3);
			}
		}
		for (int l = 0; l < playShopData._listBallShopId.Count; l++)
		{
			int nGoodsId4 = playShopData._listBallShopId[l];
			GoodsBase goods4 = Singleton<GoodsManager>.Instance.GetGoods(nGoodsId4);
			if (goods4 != null && !IsHaveExceptionItemId(playShopData, ePLAYSHOP_ITEM.BALL, goods4.m_iItemID))
			{
				PlayShopDataViewItem item4 = new PlayShopDataViewItem
				{
					_eShopType = PlayShopDataViewItem.ePLAYSHOPITEMTYPE.ITEM_SHOP,
					_nIndex = goods4.m_iGoodsID,
					_nItemId = goods4.m_Item.m_iID,
					_nCount = goods4.m_iBuyValue,
					_Goods = goods4
				};
				_listCurBallItems.Add(item4);
			}
		}
	}

	/// <summary>
	/// Returns the _nValue of the first entry under eEffect whose _nItemId matches. It returns 0
	/// when the type has no entries or no entry matches, which lets callers add the result
	/// unconditionally.
	/// </summary>
	public int GetEffectValue(PlayShopDataEffect.ePlayShopEffect eEffect, int itemId)
	{
		if (_dicEffect.ContainsKey(eEffect))
		{
			for (int i = 0; i < _dicEffect[eEffect].Count; i++)
			{
				if (_dicEffect[eEffect][i]._nItemId == itemId)
				{
					return _dicEffect[eEffect][i]._nValue;
				}
			}
		}
		return 0;
	}

	/// <summary>
	/// Fills the single-tournament lists before constructing UI_PlayShop2, so the lists are ready
	/// when that object is created. The new object is not stored by this method.
	/// </summary>
	public void OpenPlayShop2(int tournamentId)
	{
		SetSinglePlayShopItem(tournamentId);
		new UI_PlayShop2();
	}

	/// <summary>
	/// Computes the baseline from the player's total ability: driver distance in meters, impact and
	/// control factors, and backspin. Impact and control are then turned into percentages through
	/// ability script entries 1 and 2 for the player's level. The same rounded numbers go into both
	/// StartStat and ChangeStat, so GetChangedAbilityData returns zeros until SetChangedStat2 runs.
	/// </summary>
	public void SetOpenAbility()
	{
		short[] totalAbility = Singleton<RoomManager>.Instance.MyPlayer.GetTotalAbility();
		CHAR_INFO_ myInfo = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo;
		float dist = CStatData.Instance.GetAbilityDriverDistanceMeter(totalAbility, myInfo.level);
		float impact = Singleton<OutGameEntityManager>.Instance.CalImpactFactor(totalAbility);
		float control = Singleton<OutGameEntityManager>.Instance.CalControlFactor(totalAbility);
		float backSpin = 0f;
		InvenUseItem invenUseItem = Singleton<InvenManager>.Instance.GetEquipUse(eUSEITEM_TYPE.USEITEM_TYPE_BALL);
		if (invenUseItem != null)
		{
			// Only the equipped ball and pin add effect bonuses here. Each adds its BACKSPIN value
			// to backSpin and its DISTANCE value to dist, or 0 when the effect table has no match.
			backSpin += (float)GetEffectValue(PlayShopDataEffect.ePlayShopEffect.ePLAYSHOP_EFFECT_BACKSPIN, invenUseItem.m_iItemID);
			dist += (float)GetEffectValue(PlayShopDataEffect.ePlayShopEffect.ePLAYSHOP_EFFECT_DISTANCE, invenUseItem.m_iItemID);
		}
		InvenUseItem invenUseItem2 = Singleton<InvenManager>.Instance.GetEquipUse(eUSEITEM_TYPE.USEITEM_TYPE_BOOST);
		if (invenUseItem2 != null)
		{
			backSpin += (float)GetEffectValue(PlayShopDataEffect.ePlayShopEffect.ePLAYSHOP_EFFECT_BACKSPIN, invenUseItem2.m_iItemID);
			dist += (float)GetEffectValue(PlayShopDataEffect.ePlayShopEffect.ePLAYSHOP_EFFECT_DISTANCE, invenUseItem2.m_iItemID);
		}
		AbilityData abilityData = CStatData.Instance.GetAbilityData(Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level);
		float staminaFactor = Singleton<OutGameEntityManager>.Instance.GetStaminaFactor(totalAbility);
		AbilityScriptData abilityData2 = abilityData.GetAbilityData(1);
		// The accuracy shot-gauge ratio of the player's club options raises the impact buff above
		// 1, and the power ratio lowers the control buff below 1.
		float buff = 1f + Singleton<RoomManager>.Instance.MyPlayer.m_sClubOptionTypeGroup.GetClubOptionShotgaugeRatio(eABILITY_TYPE.eABILITY_TYPE_ACCURACY);
		impact = Singleton<OutGameEntityManager>.Instance.GetAbliltyPercent(impact, abilityData2.Start, abilityData2.Average, abilityData2.Max, abilityData2.End, staminaFactor, buff);
		AbilityScriptData abilityData3 = abilityData.GetAbilityData(2);
		float buff2 = 1f - Singleton<RoomManager>.Instance.MyPlayer.m_sClubOptionTypeGroup.GetClubOptionShotgaugeRatio(eABILITY_TYPE.eABILITY_TYPE_POWER);
		control = Singleton<OutGameEntityManager>.Instance.GetAbliltyPercent(control, abilityData3.Start, abilityData3.Average, abilityData3.Max, abilityData3.End, staminaFactor, buff2);
		// Each value is rounded to one decimal place: 231.46 gives 2314.6, which rounds to 2315
		// and divides back to 231.5.
		_mChangeStat._nDist = (_mStartStat._nDist = Mathf.Round(dist * 10f) / 10f);
		_mChangeStat._nImpact = (_mStartStat._nImpact = Mathf.Round(impact * 10f) / 10f);
		_mChangeStat._nControl = (_mStartStat._nControl = Mathf.Round(control * 10f) / 10f);
		_mChangeStat._nBackSpin = (_mStartStat._nBackSpin = Mathf.Round(backSpin * 10f) / 10f);
	}

	/// <summary>
	/// Recomputes only ChangeStat as if PlayShop2SelectData were equipped in its slot, while every
	/// other slot keeps its equipped item. bMaxEnchant scales the selected club, bag or cover stats
	/// by the multipliers below. The option group is rebuilt from the previewed club and bag, and
	/// the final steps mirror SetOpenAbility.
	/// </summary>
	public void SetChangedStat2(bool bMaxEnchant = false)
	{
		short[] array = new short[4];
		float dist = 0f;
		float backSpin = 0f;
		float impact = 0f;
		float control = 0f;
		ItemBase itemBase = null;
		if (Singleton<PlayShopMgr>.Instance.PlayShop2SelectData != null)
		{
			itemBase = Singleton<ItemManager>.Instance.GetItem(Singleton<PlayShopMgr>.Instance.PlayShop2SelectData._nItemId);
		}
		// Starts from the four base abilities and adds the same GetPICS bonus to each of the four.
		for (int i = 0; i < 4; i++)
		{
			array[i] = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.ability[i];
		}
		for (int j = 0; j < 4; j++)
		{
			array[j] += Singleton<EtcBuffMgr>.Instance.GetPICS();
		}
		// For each gear slot, the selected item counts when its type matches that slot; otherwise
		// the equipped item counts. Shop goods use the item table's m_iABT_Value, while owned
		// items use their own enchantInfo.abt.
		if (itemBase != null && itemBase.m_eItemType == ITEM_TYPE.Club)
		{
			if (Singleton<PlayShopMgr>.Instance.PlayShop2SelectData._eShopType == PlayShopDataViewItem.ePLAYSHOPITEMTYPE.ITEM_SHOP)
			{
				for (int k = 0; k < 4; k++)
				{
					if (bMaxEnchant)
					{
						// With bMaxEnchant, a shop club stat of 10 becomes ceil(10 * 6.15) =
						// ceil(61.5) = 62.
						array[k] += (short)Mathf.Ceil((float)itemBase.m_iABT_Value[k] * 6.15f);
					}
					else
					{
						array[k] += (short)itemBase.m_iABT_Value[k];
					}
				}
				dist += (float)GetEffectValue(PlayShopDataEffect.ePlayShopEffect.ePLAYSHOP_EFFECT_DISTANCE, itemBase.m_iID);
				backSpin += (float)GetEffectValue(PlayShopDataEffect.ePlayShopEffect.ePLAYSHOP_EFFECT_BACKSPIN, itemBase.m_iID);
			}
			else
			{
				InvenClubItem clubItem = Singleton<InvenManager>.Instance.GetClubItem(Singleton<PlayShopMgr>.Instance.PlayShop2SelectData._shInvenIndex);
				if (clubItem != null)
				{
					for (int l = 0; l < 4; l++)
					{
						if (bMaxEnchant)
						{
							int enchantLevel = clubItem.m_Inven.enchantInfo.enchantLevel;
							// The multiplier is 1.15 raised to (13 - enchantLevel). At level 10
							// that is 1.15^3 ≈ 1.5209, so an abt of 20 becomes ceil(30.42) = 31.
							// At level 13 the multiplier is 1.
							float enchantRatio = Mathf.Pow(1.15f, (float)(13 - enchantLevel));
							array[l] += (short)Mathf.Ceil((float)clubItem.m_Inven.enchantInfo.abt[l] * enchantRatio);
						}
						else
						{
							array[l] += clubItem.m_Inven.enchantInfo.abt[l];
						}
					}
					dist += (float)GetEffectValue(PlayShopDataEffect.ePlayShopEffect.ePLAYSHOP_EFFECT_DISTANCE, clubItem.m_iItemID);
					backSpin += (float)GetEffectValue(PlayShopDataEffect.ePlayShopEffect.ePLAYSHOP_EFFECT_BACKSPIN, clubItem.m_iItemID);
				}
			}
		}
		else
		{
			// The equipped club adds its enchant stats without the bMaxEnchant scaling, since only
			// the previewed item is projected.
			InvenClubItem equipClub = Singleton<InvenManager>.Instance.GetEquipClub();
			if (equipClub != null)
			{
				for (int m = 0; m < 4; m++)
				{
					array[m] += equipClub.m_Inven.enchantInfo.abt[m];
				}
				dist += (float)GetEffectValue(PlayShopDataEffect.ePlayShopEffect.ePLAYSHOP_EFFECT_DISTANCE, equipClub.m_iItemID);
				backSpin += (float)GetEffectValue(PlayShopDataEffect.ePlayShopEffect.ePLAYSHOP_EFFECT_BACKSPIN, equipClub.m_iItemID);
			}
		}
		// The bag slot follows the same rules as the club slot, including the same shop
		// multiplier.
		if (itemBase != null && itemBase.m_eItemType == ITEM_TYPE.GolfBag)
		{
			if (Singleton<PlayShopMgr>.Instance.PlayShop2SelectData._eShopType == PlayShopDataViewItem.ePLAYSHOPITEMTYPE.ITEM_SHOP)
			{
				for (int n = 0; n < 4; n++)
				{
					if (bMaxEnchant)
					{
						array[n] += (short)Mathf.Ceil((float)itemBase.m_iABT_Value[n] * 6.15f);
					}
					else
					{
						array[n] += (short)itemBase.m_iABT_Value[n];
					}
				}
				dist += (float)GetEffectValue(PlayShopDataEffect.ePlayShopEffect.ePLAYSHOP_EFFECT_DISTANCE, itemBase.m_iID);
				backSpin += (float)GetEffectValue(PlayShopDataEffect.ePlayShopEffect.ePLAYSHOP_EFFECT_BACKSPIN, itemBase.m_iID);
			}
			else
			{
				InvenGolfBagItem golfBagItem = Singleton<InvenManager>.Instance.GetGolfBagItem(Singleton<PlayShopMgr>.Instance.PlayShop2SelectData._shInvenIndex);
				if (golfBagItem != null)
				{
					for (int bagIndex = 0; bagIndex < 4; bagIndex++)
					{
						if (bMaxEnchant)
						{
							int enchantLevel2 = golfBagItem.m_Inven.enchantInfo.enchantLevel;
							float enchantRatio2 = Mathf.Pow(1.15f, (float)(13 - enchantLevel2));
							array[bagIndex] += (short)Mathf.Ceil((float)golfBagItem.m_Inven.enchantInfo.abt[bagIndex] * enchantRatio2);
						}
						else
						{
							array[bagIndex] += golfBagItem.m_Inven.enchantInfo.abt[bagIndex];
						}
					}
					dist += (float)GetEffectValue(PlayShopDataEffect.ePlayShopEffect.ePLAYSHOP_EFFECT_DISTANCE, golfBagItem.m_iItemID);
					backSpin += (float)GetEffectValue(PlayShopDataEffect.ePlayShopEffect.ePLAYSHOP_EFFECT_BACKSPIN, golfBagItem.m_iItemID);
				}
			}
		}
		else
		{
			InvenGolfBagItem equipGolfBag = Singleton<InvenManager>.Instance.GetEquipGolfBag();
			if (equipGolfBag != null)
			{
				for (int equipBagIndex = 0; equipBagIndex < 4; equipBagIndex++)
				{
					array[equipBagIndex] += equipGolfBag.m_Inven.enchantInfo.abt[equipBagIndex];
				}
				dist += (float)GetEffectValue(PlayShopDataEffect.ePlayShopEffect.ePLAYSHOP_EFFECT_DISTANCE, equipGolfBag.m_iItemID);
				backSpin += (float)GetEffectValue(PlayShopDataEffect.ePlayShopEffect.ePLAYSHOP_EFFECT_BACKSPIN, equipGolfBag.m_iItemID);
			}
		}
		// The cover slot follows the same pattern, but shop covers use the 4.05 multiplier under
		// bMaxEnchant.
		if (itemBase != null && itemBase.m_eItemType == ITEM_TYPE.Cover)
		{
			if (Singleton<PlayShopMgr>.Instance.PlayShop2SelectData._eShopType == PlayShopDataViewItem.ePLAYSHOPITEMTYPE.ITEM_SHOP)
			{
				for (int shopCoverIndex = 0; shopCoverIndex < 4; shopCoverIndex++)
				{
					if (bMaxEnchant)
					{
						array[shopCoverIndex] += (short)Mathf.Ceil((float)itemBase.m_iABT_Value[shopCoverIndex] * 4.05f);
					}
					else
					{
						array[shopCoverIndex] += (short)itemBase.m_iABT_Value[shopCoverIndex];
					}
				}
				dist += (float)GetEffectValue(PlayShopDataEffect.ePlayShopEffect.ePLAYSHOP_EFFECT_DISTANCE, itemBase.m_iID);
				backSpin += (float)GetEffectValue(PlayShopDataEffect.ePlayShopEffect.ePLAYSHOP_EFFECT_BACKSPIN, itemBase.m_iID);
			}
			else
			{
				InvenCoverItem coverItem = Singleton<InvenManager>.Instance.GetCoverItem(Singleton<PlayShopMgr>.Instance.PlayShop2SelectData._shInvenIndex);
				if (coverItem != null)
				{
					for (int coverIndex = 0; coverIndex < 4; coverIndex++)
					{
						if (bMaxEnchant)
						{
							int enchantLevel3 = coverItem.m_Inven.enchantInfo.enchantLevel;
							float enchantRatio3 = Mathf.Pow(1.15f, (float)(13 - enchantLevel3));
							array[coverIndex] += (short)Mathf.Ceil((float)coverItem.m_Inven.enchantInfo.abt[coverIndex] * enchantRatio3);
						}
						else
						{
							array[coverIndex] += coverItem.m_Inven.enchantInfo.abt[coverIndex];
						}
					}
					dist += (float)GetEffectValue(PlayShopDataEffect.ePlayShopEffect.ePLAYSHOP_EFFECT_DISTANCE, coverItem.m_iItemID);
					backSpin += (float)GetEffectValue(PlayShopDataEffect.ePlayShopEffect.ePLAYSHOP_EFFECT_BACKSPIN, coverItem.m_iItemID);
				}
			}
		}
		else
		{
			InvenCoverItem equipCover = Singleton<InvenManager>.Instance.GetEquipCover();
			if (equipCover != null)
			{
				for (int equipCoverIndex = 0; equipCoverIndex < 4; equipCoverIndex++)
				{
					array[equipCoverIndex] += equipCover.m_Inven.enchantInfo.abt[equipCoverIndex];
				}
				dist += (float)GetEffectValue(PlayShopDataEffect.ePlayShopEffect.ePLAYSHOP_EFFECT_DISTANCE, equipCover.m_iItemID);
				backSpin += (float)GetEffectValue(PlayShopDataEffect.ePlayShopEffect.ePLAYSHOP_EFFECT_BACKSPIN, equipCover.m_iItemID);
			}
		}
		// The as cast yields null for any Use item that is not an ItemUse, in which case both
		// use-item slots fall back to the equipped items.
		ItemUse itemUse = null;
		if (itemBase != null && itemBase.m_eItemType == ITEM_TYPE.Use)
		{
			itemUse = (itemBase as ItemUse);
		}
		// Pins and balls always use the item table's m_iABT_Value, whether previewed or equipped;
		// no enchant data is read for them.
		if (itemUse != null && itemUse.m_eUseType == eUSEITEM_TYPE.USEITEM_TYPE_BOOST)
		{
			for (int pinIndex = 0; pinIndex < 4; pinIndex++)
			{
				array[pinIndex] += (short)itemBase.m_iABT_Value[pinIndex];
			}
			dist += (float)GetEffectValue(PlayShopDataEffect.ePlayShopEffect.ePLAYSHOP_EFFECT_DISTANCE, itemBase.m_iID);
			backSpin += (float)GetEffectValue(PlayShopDataEffect.ePlayShopEffect.ePLAYSHOP_EFFECT_BACKSPIN, itemBase.m_iID);
		}
		else
		{
			InvenUseItem equipPinItem = Singleton<InvenManager>.Instance.GetEquipUse(eUSEITEM_TYPE.USEITEM_TYPE_BOOST);
			if (equipPinItem != null)
			{
				ItemBase item = Singleton<ItemManager>.Instance.GetItem(equipPinItem.m_iItemID);
				if (item != null)
				{
					for (int equipPinIndex = 0; equipPinIndex < 4; equipPinIndex++)
					{
						array[equipPinIndex] += (short)item.m_iABT_Value[equipPinIndex];
					}
					dist += (float)GetEffectValue(PlayShopDataEffect.ePlayShopEffect.ePLAYSHOP_EFFECT_DISTANCE, item.m_iID);
					backSpin += (float)GetEffectValue(PlayShopDataEffect.ePlayShopEffect.ePLAYSHOP_EFFECT_BACKSPIN, item.m_iID);
				}
			}
		}
		if (itemUse != null && itemUse.m_eUseType == eUSEITEM_TYPE.USEITEM_TYPE_BALL)
		{
			for (int ballIndex = 0; ballIndex < 4; ballIndex++)
			{
				array[ballIndex] += (short)itemBase.m_iABT_Value[ballIndex];
			}
			dist += (float)GetEffectValue(PlayShopDataEffect.ePlayShopEffect.ePLAYSHOP_EFFECT_DISTANCE, itemBase.m_iID);
			backSpin += (float)GetEffectValue(PlayShopDataEffect.ePlayShopEffect.ePLAYSHOP_EFFECT_BACKSPIN, itemBase.m_iID);
		}
		else
		{
			InvenUseItem equipPinItem2 = Singleton<InvenManager>.Instance.GetEquipUse(eUSEITEM_TYPE.USEITEM_TYPE_BALL);
			if (equipPinItem2 != null)
			{
				ItemBase item2 = Singleton<ItemManager>.Instance.GetItem(equipPinItem2.m_iItemID);
				if (item2 != null)
				{
					for (int equipBallIndex = 0; equipBallIndex < 4; equipBallIndex++)
					{
						array[equipBallIndex] += (short)item2.m_iABT_Value[equipBallIndex];
					}
					dist += (float)GetEffectValue(PlayShopDataEffect.ePlayShopEffect.ePLAYSHOP_EFFECT_DISTANCE, item2.m_iID);
					backSpin += (float)GetEffectValue(PlayShopDataEffect.ePlayShopEffect.ePLAYSHOP_EFFECT_BACKSPIN, item2.m_iID);
				}
			}
		}
		// A fresh group collects options only from the club and bag being previewed. The preview's
		// buffs therefore come from this group and not from the player's m_sClubOptionTypeGroup
		// used in SetOpenAbility.
		CClubOptionTypeGroup cClubOptionTypeGroup = new CClubOptionTypeGroup();
		InvenClubItem invenClubItem = null;
		// A club selected from the shop leaves invenClubItem null, so neither it nor the equipped
		// club contributes club options to the preview.
		if (itemBase != null && itemBase.m_eItemType == ITEM_TYPE.Club)
		{
			if (Singleton<PlayShopMgr>.Instance.PlayShop2SelectData._eShopType != PlayShopDataViewItem.ePLAYSHOPITEMTYPE.ITEM_SHOP)
			{
				invenClubItem = Singleton<InvenManager>.Instance.GetClubItem(Singleton<PlayShopMgr>.Instance.PlayShop2SelectData._shInvenIndex);
			}
		}
		else
		{
			invenClubItem = Singleton<InvenManager>.Instance.GetEquipClub();
		}
		if (invenClubItem != null)
		{
			CLUBITEM inven = invenClubItem.m_Inven;
			if (inven != null)
			{
				ITEM_OPTION[] option = inven.option;
				foreach (ITEM_OPTION item3 in option)
				{
					// Each option's currentIndex is looked up in the compose script, and indexes
					// that resolve to null are skipped.
					CClubOptionTypeEntity clubOptionType = CComposeScript.Instance.GetClubOptionType(item3.currentIndex);
					if (clubOptionType != null)
					{
						cClubOptionTypeGroup.m_sClubOptionType.Add(clubOptionType);
					}
				}
			}
		}
		InvenGolfBagItem invenGolfBagItem = null;
		if (itemBase != null && itemBase.m_eItemType == ITEM_TYPE.GolfBag)
		{
			if (Singleton<PlayShopMgr>.Instance.PlayShop2SelectData._eShopType != PlayShopDataViewItem.ePLAYSHOPITEMTYPE.ITEM_SHOP)
			{
				invenGolfBagItem = Singleton<InvenManager>.Instance.GetGolfBagItem(Singleton<PlayShopMgr>.Instance.PlayShop2SelectData._shInvenIndex);
			}
		}
		else
		{
			invenGolfBagItem = Singleton<InvenManager>.Instance.GetEquipGolfBag();
		}
		if (invenGolfBagItem != null)
		{
			GOLFBAGITEM inven2 = invenGolfBagItem.m_Inven;
			if (inven2 != null)
			{
				ITEM_OPTION[] option = inven2.option;
				foreach (ITEM_OPTION item4 in option)
				{
					CClubOptionTypeEntity clubOptionType2 = CComposeScript.Instance.GetClubOptionType(item4.currentIndex);
					if (clubOptionType2 != null)
					{
						cClubOptionTypeGroup.m_sClubOptionType.Add(clubOptionType2);
					}
				}
			}
		}
		// Flat option counts are added first, and ratios are applied afterwards to the combined
		// value. For example, 100 with a ratio of 0.1 gives 100 + (short)10.0 = 110.
		for (int statCountIndex = 0; statCountIndex < 4; statCountIndex++)
		{
			array[statCountIndex] += (short)cClubOptionTypeGroup.GetClubOptionStatCount((eABILITY_TYPE)statCountIndex);
		}
		for (int statRatioIndex = 0; statRatioIndex < 4; statRatioIndex++)
		{
			array[statRatioIndex] += (short)((float)(int)array[statRatioIndex] * cClubOptionTypeGroup.GetClubOptionStatRatio((eABILITY_TYPE)statRatioIndex));
		}
		CHAR_INFO_ myInfo = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo;
		// The level-based driver distance is computed from the adjusted abilities, and the effect
		// bonuses gathered above are added on top.
		dist = CStatData.Instance.GetAbilityDriverDistanceMeter(array, myInfo.level) + dist;
		impact = Singleton<OutGameEntityManager>.Instance.CalImpactFactor(array);
		control = Singleton<OutGameEntityManager>.Instance.CalControlFactor(array);
		AbilityData abilityData = CStatData.Instance.GetAbilityData(Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level);
		float staminaFactor = Singleton<OutGameEntityManager>.Instance.GetStaminaFactor(array);
		AbilityScriptData abilityData2 = abilityData.GetAbilityData(1);
		// These buffs use the preview's option group, so the ratios of a previewed club or bag
		// show up in impact and control.
		float buff = 1f + cClubOptionTypeGroup.GetClubOptionShotgaugeRatio(eABILITY_TYPE.eABILITY_TYPE_ACCURACY);
		impact = Singleton<OutGameEntityManager>.Instance.GetAbliltyPercent(impact, abilityData2.Start, abilityData2.Average, abilityData2.Max, abilityData2.End, staminaFactor, buff);
		AbilityScriptData abilityData3 = abilityData.GetAbilityData(2);
		float buff2 = 1f - cClubOptionTypeGroup.GetClubOptionShotgaugeRatio(eABILITY_TYPE.eABILITY_TYPE_POWER);
		control = Singleton<OutGameEntityManager>.Instance.GetAbliltyPercent(control, abilityData3.Start, abilityData3.Average, abilityData3.Max, abilityData3.End, staminaFactor, buff2);
		// Only ChangeStat is written, so StartStat stays at the baseline set by SetOpenAbility.
		ChangeStat._nDist = Mathf.Round(dist * 10f) / 10f;
		ChangeStat._nImpact = Mathf.Round(impact * 10f) / 10f;
		ChangeStat._nControl = Mathf.Round(control * 10f) / 10f;
		ChangeStat._nBackSpin = Mathf.Round(backSpin * 10f) / 10f;
	}

	/// <summary>
	/// Returns a new object with ChangeStat minus StartStat for each stat. For example, 231.5 -
	/// 228.0 gives a distance delta of 3.5. Neither stored object is modified.
	/// </summary>
	public PlayShopDataViewAbaility GetChangedAbilityData()
	{
		PlayShopDataViewAbaility playShopDataViewAbaility = new PlayShopDataViewAbaility();
		playShopDataViewAbaility._nDist = ChangeStat._nDist - StartStat._nDist;
		playShopDataViewAbaility._nImpact = ChangeStat._nImpact - StartStat._nImpact;
		playShopDataViewAbaility._nControl = ChangeStat._nControl - StartStat._nControl;
		playShopDataViewAbaility._nBackSpin = ChangeStat._nBackSpin - StartStat._nBackSpin;
		return playShopDataViewAbaility;
	}

	/// <summary>
	/// Reads the selected entry of each list through the _nCur indexes, so every indexed list must
	/// have an entry at its current index. A pin or ball still in the shop takes priority, then an
	/// empty or shop club, then an empty or shop bag. The cover slot is not checked.
	/// </summary>
	public void CheckItemState()
	{
		if (_listCurPinItems[_nCurPinPlayShopItem]._eShopType == PlayShopDataViewItem.ePLAYSHOPITEMTYPE.ITEM_SHOP || _listCurBallItems[_nCurBallPlayShopItem]._eShopType == PlayShopDataViewItem.ePLAYSHOPITEMTYPE.ITEM_SHOP)
		{
			PlayShopError = ePLAYSHOP_ERROR.ERROR_USEITEM_CHECK;
		}
		else if (_listCurClubItems[_nCurClubPlayShopItem]._eShopType == PlayShopDataViewItem.ePLAYSHOPITEMTYPE.ITEM_NONE || _listCurClubItems[_nCurClubPlayShopItem]._eShopType == PlayShopDataViewItem.ePLAYSHOPITEMTYPE.ITEM_SHOP)
		{
			PlayShopError = ePLAYSHOP_ERROR.ERROR_CLUB_CHECK;
		}
		else if (_listCurClubBagItems[_nCurClubbagPlayShopItem]._eShopType == PlayShopDataViewItem.ePLAYSHOPITEMTYPE.ITEM_NONE || _listCurClubBagItems[_nCurClubbagPlayShopItem]._eShopType == PlayShopDataViewItem.ePLAYSHOPITEMTYPE.ITEM_SHOP)
		{
			PlayShopError = ePLAYSHOP_ERROR.ERROR_CLUBBAG_CHECK;
		}
		else
		{
			PlayShopError = ePLAYSHOP_ERROR.ERROR_NONE;
		}
	}

	/// <summary>
	/// When this returns true, SetPlayShopData leaves the goods out of the shop list. An empty
	/// exception list for the chosen kind returns false. For pins and balls, an item that is
	/// currently equipped reports false and an owned one reports true.
	/// </summary>
	public bool IsHaveExceptionItemId(PlayShopDataBase data, ePLAYSHOP_ITEM eItemKind, int itemId)
	{
		bool result = false;
		switch (eItemKind)
		{
		case ePLAYSHOP_ITEM.CLUB:
			for (int j = 0; j < data._listExceptionClubItemId.Count; j++)
			{
				result = Singleton<InvenManager>.Instance.IsHaveClubItem(itemId);
				if (result)
				{
					return result;
				}
			}
			break;
		case ePLAYSHOP_ITEM.CLUB_BAG:
			for (int k = 0; k < data._listExceptionClubBagItemId.Count; k++)
			{
				result = Singleton<InvenManager>.Instance.IsHaveGolfBagInInven(itemId);
				if (result)
				{
					return result;
				}
			}
			break;
		case ePLAYSHOP_ITEM.PIN:
			for (int l = 0; l < data._listExceptionPinItemId.Count; l++)
			{
				InvenUseItem equipUse = Singleton<InvenManager>.Instance.GetEquipUse(eUSEITEM_TYPE.USEITEM_TYPE_BOOST);
				if (equipUse != null && equipUse.m_iItemID == itemId)
				{
					result = false;
				}
				else if (Singleton<InvenManager>.Instance.IsHaveUseItem(itemId))
				{
					result = true;
				}
			}
			break;
		case ePLAYSHOP_ITEM.BALL:
			for (int i = 0; i < data._listExceptionBallItemId.Count; i++)
			{
				InvenUseItem equipUse2 = Singleton<InvenManager>.Instance.GetEquipUse(eUSEITEM_TYPE.USEITEM_TYPE_BALL);
				if (equipUse2 != null && equipUse2.m_iItemID == itemId)
				{
					result = false;
				}
				else if (Singleton<InvenManager>.Instance.IsHaveUseItem(itemId))
				{
					result = true;
				}
			}
			break;
		}
		return result;
	}

	/// <summary>
	/// True only when the item id is in the buy set, the player holds that use item, and the
	/// configured _nCount is at least the held stack. For example, _nCount 5 with 3 held gives
	/// true, while 6 held gives false. An item not held gives false.
	/// </summary>
	public bool IsBuyItem(int itemId)
	{
		if (_dicBuySet.ContainsKey(itemId))
		{
			InvenUseItem useItemByItemID = Singleton<InvenManager>.Instance.GetUseItemByItemID(itemId);
			if (useItemByItemID == null)
			{
				return false;
			}
			if (_dicBuySet[itemId]._nCount >= useItemByItemID.m_Inven.itemCount)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Returns 0 when the item id has no Buy_Set entry.
	/// </summary>
	public int GetBuyShopId(int itemId)
	{
		if (_dicBuySet.ContainsKey(itemId))
		{
			return _dicBuySet[itemId]._nShopId;
		}
		return 0;
	}

	/// <summary>
	/// Delegates the level gate to the function script entry keyed "PlayShop" for the player's
	/// current level.
	/// </summary>
	public bool IsLevelCheck()
	{
		if (CFunctionScript.Instance.GetActive("PlayShop", Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level))
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Stores the inventory slot that the purchase landed in, then sends the equip request for it
	/// by item type. Any type other than club, bag or cover goes to EquipUseItem. PlayShop2BuyData
	/// is cleared even if the item id is unknown, so a repeated call does nothing.
	/// </summary>
	public void ResetBuyEquip(sbyte inventoryIndex)
	{
		if (PlayShop2BuyData != null)
		{
			PlayShop2BuyData._shInvenIndex = inventoryIndex;
			ItemBase item = Singleton<ItemManager>.Instance.GetItem(PlayShop2BuyData._nItemId);
			if (item != null)
			{
				if (item.m_eItemType == ITEM_TYPE.Club)
				{
					Singleton<PlayShopMgr>.Instance.EquipClub(PlayShop2BuyData);
				}
				else if (item.m_eItemType == ITEM_TYPE.GolfBag)
				{
					Singleton<PlayShopMgr>.Instance.EquipClubBag(PlayShop2BuyData);
				}
				else if (item.m_eItemType == ITEM_TYPE.Cover)
				{
					Singleton<PlayShopMgr>.Instance.EquipCover(PlayShop2BuyData);
				}
				else
				{
					Singleton<PlayShopMgr>.Instance.EquipUseItem(PlayShop2BuyData, item);
				}
			}
			PlayShop2BuyData = null;
		}
	}

	/// <summary>
	/// When a club is already equipped, only the release request is sent. The wanted slot is
	/// recorded in bEquipTry and sbEquipTryInvenIndex instead of being equipped here. With nothing
	/// equipped, the equip request is sent directly.
	/// </summary>
	public void EquipClub(PlayShopDataViewItem viewData)
	{
		InvenClubItem equipClub = Singleton<InvenManager>.Instance.GetEquipClub();
		if (equipClub != null)
		{
			Singleton<CNetwork>.Instance.GAME_REQ_CLUB_RELEASE(equipClub.m_shInvenIndex);
			Singleton<InvenManager>.Instance.bEquipTry = true;
			Singleton<InvenManager>.Instance.sbEquipTryInvenIndex = viewData._shInvenIndex;
		}
		else
		{
			Singleton<CNetwork>.Instance.GAME_REQ_CLUB_EQUIP(viewData._shInvenIndex);
		}
	}

	/// <summary>
	/// Same release-first pattern as EquipClub, for the golf bag slot.
	/// </summary>
	public void EquipClubBag(PlayShopDataViewItem viewData)
	{
		InvenGolfBagItem equipGolfBag = Singleton<InvenManager>.Instance.GetEquipGolfBag();
		if (equipGolfBag != null)
		{
			Singleton<CNetwork>.Instance.GAME_REQ_GOLFBAG_RELEASE(equipGolfBag.m_shInvenIndex);
			Singleton<InvenManager>.Instance.bEquipTry = true;
			Singleton<InvenManager>.Instance.sbEquipTryInvenIndex = viewData._shInvenIndex;
		}
		else
		{
			Singleton<CNetwork>.Instance.GAME_REQ_GOLFBAG_EQUIP(viewData._shInvenIndex);
		}
	}

	/// <summary>
	/// Same release-first pattern as EquipClub, for the cover slot.
	/// </summary>
	public void EquipCover(PlayShopDataViewItem viewData)
	{
		InvenCoverItem equipCover = Singleton<InvenManager>.Instance.GetEquipCover();
		if (equipCover != null)
		{
			Singleton<CNetwork>.Instance.GAME_REQ_CORVER_RELEASE(equipCover.m_shInvenIndex);
			Singleton<InvenManager>.Instance.bEquipTry = true;
			Singleton<InvenManager>.Instance.sbEquipTryInvenIndex = viewData._shInvenIndex;
		}
		else
		{
			Singleton<CNetwork>.Instance.GAME_REQ_CORVER_EQUIP(viewData._shInvenIndex);
		}
	}

	/// <summary>
	/// The slot to release is chosen by the item's use type, so a pin only displaces the equipped
	/// pin. Items that are not an ItemUse are ignored.
	/// </summary>
	public void EquipUseItem(PlayShopDataViewItem viewData, ItemBase item)
	{
		if (item == null)
		{
			return;
		}
		ItemUse itemUse = item as ItemUse;
		if (itemUse != null)
		{
			InvenUseItem equipUse = Singleton<InvenManager>.Instance.GetEquipUse(itemUse.m_eUseType);
			if (equipUse != null)
			{
				Singleton<CNetwork>.Instance.GAME_REQ_USE_RELEASE(equipUse.m_shInvenIndex);
				Singleton<InvenManager>.Instance.bEquipTry = true;
				Singleton<InvenManager>.Instance.sbEquipTryInvenIndex = viewData._shInvenIndex;
			}
			else
			{
				Singleton<CNetwork>.Instance.GAME_REQ_USE_EQUIP(viewData._shInvenIndex);
			}
		}
	}

	/// <summary>
	/// Does nothing at or above MAX_LEVEL. It logs and stops when the shop id from GetExpShopId has
	/// no goods. GolfShopActionMgr.Goods is set before the package UI or the single buy box opens.
	/// </summary>
	public void BuyExp()
	{
		if (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level >= Singleton<CLevelData>.Instance.MAX_LEVEL)
		{
			return;
		}
		int expShopId = GetExpShopId();
		GoodsBase goods = Singleton<GoodsManager>.Instance.GetGoods(expShopId);
		if (goods == null)
		{
			Singleton<LogManager>.Instance.LogError("Not Exist Goods/ shopid : " + expShopId);
			return;
		}
		GolfShopActionMgr.Instance.Goods = goods;
		if (goods.IsPackageItem())
		{
			UIManager.Instance.CreatePackageUI(goods, false);
		}
		else
		{
			UIManager.Instance.CreateBuyItem<UIBuyUseMsgBox>(goods, false);
		}
	}

	/// <summary>
	/// Walks the brackets in order, with the previous _nUserExp as the lower bound, starting from
	/// 0, and a later match overriding an earlier one. With bounds 100, 500 and 1000, exp 300
	/// matches only the second bracket. Exp 100 matches the first and the second, and the second
	/// wins. Exp above 1000, or an empty list, returns 0.
	/// </summary>
	public int GetExpShopId()
	{
		int exp = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.exp;
		int num = 0;
		int result = 0;
		for (int i = 0; i < _listExpInfos.Count; i++)
		{
			if (exp >= num && exp <= _listExpInfos[i]._nUserExp)
			{
				result = _listExpInfos[i]._nShopId;
			}
			num = _listExpInfos[i]._nUserExp;
		}
		return result;
	}
}
