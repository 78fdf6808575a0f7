/*
 * Builds the golf shop locker screens for use-type items and the popup that buys more inventory
 * slots. UI_LockerUseScroll2 fills its list in a fixed order: equipped items, then unequipped
 * items sorted by one of the comparers, then empty placeholder slots up to the inventory maximum,
 * then a UI_LockerInvenExpansion button. When that button is clicked it opens
 * UI_LocerkInvenExpansionBox, which creates one or two UI_LocerkInvenExpansionBuyBtn buttons. A
 * buy button either opens the in-app store or sends an expansion request. It then refreshes the
 * expansion button that registered itself in GolfShopActionMgr.mInvenExpansion, and closes the
 * popup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using gs;
using NetMessage;

/// <summary>
/// Locker list for use items; its mType is set to eUse and it rebuilds all its buttons whenever
/// either sort entry point is called.
/// </summary>
public class UI_LockerUseScroll2 : UI_LockerScroll
{
	private int mMaxItemCount;

	public UI_LockerUseScroll2(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey): base(parent, alignOpt, marginx, marginy, sizex, sizey)
	{
		mType = UI_LockerScroll.eLOCKER_TYPE.eUse;
		// MakeChild runs before mMaxItemCount is assigned; that is fine because MakeChild reads
		// the maximum straight from InvenManager rather than from this field.
		MakeChild();

		mMaxItemCount = 5;
		mMaxItemCount = Singleton<InvenManager>.Instance.GetUseMaxInventoryCount();
	}

	protected override void MakeChild()
	{
		DelChild();

		// createCount counts real item buttons so the placeholder loop below knows how many empty
		// slots remain.
		int createCount = 0;
		int showTap = 0;
		// showTap stays 0 unless a slot is selected and it holds an InvenUseItem of type eManner;
		// a selected caddie voice item, a selected item of another type and no selection all keep
		// tap 0.
		if (GolfShopActionMgr.Instance.mSelectSlot != null) {
			// Any selected slot resets mIsSort, whatever item it holds.
			GolfShopActionMgr.Instance.mIsSort = false;
			var useInvenItem = GolfShopActionMgr.Instance.mSelectSlot.mInvenItem as InvenUseItem;
			if (useInvenItem != null) {
				if (useInvenItem.m_ItemBase.m_eUseType == NetMessage.eUSEITEM_TYPE.eCaddieVoice) {
					showTap = 0;
				} else if (useInvenItem.m_ItemBase.m_eUseType == NetMessage.eUSEITEM_TYPE.eManner) {
					showTap = 1;
				}
			}
		}

		// 선택한 Item에 맞게 TAP을 바꾼다.
		if (showTap == 0) {
			// 착용한 아이템이 있으면 화면에 보여준다.
			InvenUseItem aInven_1 = Singleton<InvenManager>.Instance.GetEquipUse(NetMessage.eUSEITEM_TYPE.eCaddieVoice);
			// Tap 0 puts the equipped caddie voice item first and the equipped manner item second;
			// tap 1 swaps that order. Either slot is skipped when nothing of that type is
			// equipped.
			if (aInven_1 != null) {
				new UI_LockerUseBtn2(this, "ios_btn_shoplist_normal", "ios_btn_shoplist_click", TextureMgr.AlignOPT.LEFT_TOP, 0, 0, aInven_1, 0);
				createCount++;
			}

			// 착용한 아이템이 있으면 화면에 보여준다.
			InvenUseItem aInven_2 = Singleton<InvenManager>.Instance.GetEquipUse(NetMessage.eUSEITEM_TYPE.eManner);
			if (aInven_2 != null) {
				new UI_LockerUseBtn2(this, "ios_btn_shoplist_normal", "ios_btn_shoplist_click", TextureMgr.AlignOPT.LEFT_TOP, 0, 0, aInven_2, 0);
				createCount++;
			}
		} else if (showTap == 1) {
			InvenUseItem aInven_1 = Singleton<InvenManager>.Instance.GetEquipUse(NetMessage.eUSEITEM_TYPE.eManner);
			if (aInven_1 != null) {
				new UI_LockerUseBtn2(this, "ios_btn_shoplist_normal", "ios_btn_shoplist_click", TextureMgr.AlignOPT.LEFT_TOP, 0, 0, aInven_1, 0);
				createCount++;
			}

			InvenUseItem aInven_2 = Singleton<InvenManager>.Instance.GetEquipUse(NetMessage.eUSEITEM_TYPE.eCaddieVoice);
			if (aInven_2 != null) {
				new UI_LockerUseBtn2(this, "ios_btn_shoplist_normal", "ios_btn_shoplist_click", TextureMgr.AlignOPT.LEFT_TOP, 0, 0, aInven_2, 0);
				createCount++;
			}
		}

		//착용하지 않은 Good이 있다면 보여준다.
		{
			// Unequipped items go after the equipped ones, ordered by LockerUseItemComparer (type
			// priority, then grade, then item ID).
			List<InvenUseItem> _List = Singleton<InvenManager>.Instance.GetUseUnEquipItemList();
			LockerUseItemComparer _SortUseItem = new LockerUseItemComparer();
			_List.Sort(_SortUseItem);

			foreach( InvenUseItem aInven in _List )
			{
				new UI_LockerUseBtn2(this, "ios_btn_shoplist_normal", "ios_btn_shoplist_click", TextureMgr.AlignOPT.LEFT_TOP, 0, 0,  aInven, 0);
				createCount++;
			}
		}

		// 인벤토리 최대개수까지 Dummy Item을 넣어준다.
		for (int i = createCount; i < Singleton<InvenManager>.Instance.GetUseMaxInventoryCount(); i++)
		{
			// Placeholder slots carry a null item and 999 as the last argument. Example: maximum
			// 20 with 2 equipped and 5 unequipped items gives createCount 7, so 13 placeholders;
			// if real items already reach the maximum, none are added.
			new UI_LockerUseBtn2(this, "ios_btn_shoplist_normal", "ios_btn_shoplist_click", TextureMgr.AlignOPT.LEFT_TOP, 0, 0, null, 999 );
		}

		//Expansion
		new UI_LockerInvenExpansion(this, "ios_btn_shoplist_plus_normal", "ios_btn_shoplist_plus_click", TextureMgr.AlignOPT.LEFT_TOP, 0, 0);

		//첫번째 아이템은 자동 체크 되게한다.
		if (mChildren.Count != 0) {
			// Auto-selection only fires when the first child is a UI_LockerItemListBtn2 with a
			// non-null item, so a list that starts with a placeholder selects nothing. The touch
			// point passed is the scroll's top-left corner.
			var useInvenItem = mChildren [0] as UI_LockerItemListBtn2;
			if (useInvenItem != null && useInvenItem.mInvenItem != null) {
				useInvenItem.onTouchUp_1 (new Vector2 (mRect.x, mRect.y));
			}
		}
	}

	public override void DrawIgnoreClip()
	{
		base.DrawIgnoreClip();
	}


	/// <summary>
	/// Draws "count / max" near the scroll's bottom-right corner: the count is right-aligned 80
	/// scaled units left of the right edge, and the orange "/ max" starts 70 units left, leaving a
	/// 10-unit gap.
	/// </summary>
	protected void DrawItemCount()
	{
		float fPosX = mRect.x + mRect.width;
		float fPosY = mRect.y + mRect.height;

		float SCALE = TextureMgr.Instance.SCALE;

		int iCount = Singleton<InvenManager>.Instance.GetUseItemCount();
		int iMaxCount = Singleton<InvenManager>.Instance.GetUseMaxInventoryCount();

		TextureMgr.Instance.DrawFont("font20", fPosX - 80.0f * SCALE, fPosY + 21.0f * SCALE, iCount.ToString(),
			Color.white, TextureMgr.AlignOPT.RIGHT_TOP, 1, 1.0f, true/*mbShadow*/, -1, true, false, eLANGUAGE_CODE.eLANGUAGE_CODE_LOCALTEXT);

		TextureMgr.Instance.DrawFont("font20", 
			fPosX - 70.0f * SCALE, fPosY + 21.0f * SCALE,
			"/ " + iMaxCount.ToString(),
			new Color(1, 0.6f, 0), 
			TextureMgr.AlignOPT.LEFT_TOP, 1, 1.0f, true, -1, true, false, eLANGUAGE_CODE.eLANGUAGE_CODE_LOCALTEXT);
	}

	#region SORT
	/// <summary>
	/// Both sort entry points ignore any option and simply rebuild the list through MakeChild,
	/// always reporting true.
	/// </summary>
	public override bool SortNotEquip()
	{
		MakeChild();
		return true;
	}

	public override bool SortEquip()
	{
		MakeChild();
		return true;
	}


	/// <summary>
	/// Rebuild used when sorting by item count. The base call runs first, then equipped items go on
	/// top in type order, and unequipped items follow sorted by count in the requested direction.
	/// </summary>
	public override void SORT_ITEM_COUNT(eSortOption aSortOption)
	{
		base.SORT_ITEM_COUNT(aSortOption);

		int createCount = 0;

		// 착용한 아이템이 있으면 위에 보여준다.
		var _ListEquip = Singleton<InvenManager>.Instance.GetUseEquipItemList();
		LockerUseItemComparer _SortEquip = new LockerUseItemComparer();
		_ListEquip.Sort( _SortEquip );

		foreach(var iter in _ListEquip) {
			new UI_LockerUseBtn2(this, "ios_btn_shoplist_normal", "ios_btn_shoplist_click",TextureMgr.AlignOPT.LEFT_TOP, 0, 0, iter, 0 );

			createCount++;
		}

		//착용하지 않은 Item을 아래에 리스팅한다.
		var _ListNotEquip = Singleton<InvenManager>.Instance.GetUseUnEquipItemList();
		// The sorter must have its option set before Sort is called; a fresh LockerUseItemSorter
		// otherwise keeps the enum's default value.
		LockerUseItemSorter _Sort = new LockerUseItemSorter();
		_Sort.m_eSortOption = aSortOption;
		_ListNotEquip.Sort( _Sort );

		foreach(var iter in _ListNotEquip) {
			new UI_LockerUseBtn2(this, "ios_btn_shoplist_normal", "ios_btn_shoplist_click", TextureMgr.AlignOPT.LEFT_TOP, 0, 0, iter, 0 );
			createCount++;
		}

		// 인벤토리 최대개수까지 Dummy Item을 넣어준다.
		for (int i = createCount; i < Singleton<InvenManager>.Instance.GetUseMaxInventoryCount(); i++)
		{
			new UI_LockerUseBtn2(this, "ios_btn_shoplist_normal", "ios_btn_shoplist_click", TextureMgr.AlignOPT.LEFT_TOP, 0, 0, null, 999 );
		}

		// 첫번째 아이템은 자동 체크 되게한다.
		if (mChildren.Count != 0) {
			// Same auto-selection rule as in MakeChild. Here it runs before the expansion button
			// is created, so the expansion button can never be the first child.
			var second = mChildren [0] as UI_LockerItemListBtn2;
			if (second != null && second.mInvenItem != null) {
				second.onTouchUp_1 (new Vector2 (mRect.x, mRect.y));
			}
		}

		//Expansion
		new UI_LockerInvenExpansion(this, "ios_btn_shoplist_plus_normal", "ios_btn_shoplist_plus_click", TextureMgr.AlignOPT.LEFT_TOP, 0, 0);
	}

	#endregion //SORT

}

// 장비처럼 여러개의 상품 목록 정렬
public class LockerUseItemSorter : IComparer<InvenUseItem>
{
	/// <summary>
	/// Sort direction: ASC puts smaller item counts first and DSC puts larger counts first. Any
	/// other value falls back to ASC's multiplier of 1.
	/// </summary>
	public eSortOption m_eSortOption;

	public LockerUseItemSorter()
	{
	}

	/// <summary>
	/// Orders use items by their stack count only. Example with DSC: counts 3 and 7 give -1 * -1 =
	/// 1, so the item with 7 sorts before the item with 3. Equal counts return 0, so their relative
	/// order is left to List.Sort.
	/// </summary>
	public int Compare(InvenUseItem a, InvenUseItem b)
	{

		int _nSort = 1;	// eSortOption.ASC

		if (m_eSortOption == eSortOption.ASC)
			_nSort = 1;
		else if (m_eSortOption == eSortOption.DSC)
			_nSort = -1;

		// 상품 개수로 정렬
		if( a.m_Inven.itemCount > b.m_Inven.itemCount )
			return 1 * _nSort;
		else if( a.m_Inven.itemCount < b.m_Inven.itemCount )
			return -1 * _nSort;
		else
		{
			return 0;
		}
	}
}

public class LockerItemComparer : IComparer<GuiControl>
{

	public LockerItemComparer()
	{
	}

	/// <summary>
	/// Orders locker buttons by mSortIndex ascending. Any pair where either control is not a
	/// UI_LockerItemListBtn2 returns 1, whichever side it is on.
	/// </summary>
	public int Compare(GuiControl a, GuiControl b)
	{
		UI_LockerItemListBtn2 _ItemA = a as UI_LockerItemListBtn2;
		UI_LockerItemListBtn2 _ItemB = b as UI_LockerItemListBtn2;
		if (_ItemA == null || _ItemB == null) {
			return 1;
		}

		if (_ItemA.mSortIndex > _ItemB.mSortIndex) {
			return 1;
		} else if (_ItemA.mSortIndex < _ItemB.mSortIndex) {
			return -1;
		}

		return 0;
	}
}

public class LockerUseItemComparer : IComparer<InvenUseItem>
{
	public LockerUseItemComparer()
	{
	}

	/// <summary>
	/// Ranks use items in this type order: eCaddieVoice, eManner, eBallRecoverItem,
	/// eCongraturation, eGoodsClub, ePracticeBall, eShowTime, then all other types. Within the same
	/// rank, a lower m_eItemGrade comes first, then the item ID comparison below.
	/// </summary>
	public int Compare(InvenUseItem a, InvenUseItem b)
	{
		// Any exception thrown while reading the items is logged with both item IDs, and the pair
		// is treated as equal.
		try
		{

			// 메꼼
			if( a.m_ItemBase.m_eUseType != eUSEITEM_TYPE.eCaddieVoice && b.m_ItemBase.m_eUseType == eUSEITEM_TYPE.eCaddieVoice )
				return 1;
			else if( a.m_ItemBase.m_eUseType == eUSEITEM_TYPE.eCaddieVoice && b.m_ItemBase.m_eUseType != eUSEITEM_TYPE.eCaddieVoice )
				return -1;

			// 목소리
			else if( a.m_ItemBase.m_eUseType != eUSEITEM_TYPE.eManner && b.m_ItemBase.m_eUseType == eUSEITEM_TYPE.eManner )
				return 1;
			else if( a.m_ItemBase.m_eUseType == eUSEITEM_TYPE.eManner && b.m_ItemBase.m_eUseType != eUSEITEM_TYPE.eManner )
				return -1;

			// Ball
			else if( a.m_ItemBase.m_eUseType != eUSEITEM_TYPE.eBallRecoverItem && b.m_ItemBase.m_eUseType == eUSEITEM_TYPE.eBallRecoverItem )
				return 1;
			else if( a.m_ItemBase.m_eUseType == eUSEITEM_TYPE.eBallRecoverItem && b.m_ItemBase.m_eUseType != eUSEITEM_TYPE.eBallRecoverItem )
				return -1;

			// 축하
			else if( a.m_ItemBase.m_eUseType != eUSEITEM_TYPE.eCongraturation && b.m_ItemBase.m_eUseType == eUSEITEM_TYPE.eCongraturation )
				return 1;
			else if( a.m_ItemBase.m_eUseType == eUSEITEM_TYPE.eCongraturation && b.m_ItemBase.m_eUseType != eUSEITEM_TYPE.eCongraturation )
				return -1;

			// G Item
			else if( a.m_ItemBase.m_eUseType != eUSEITEM_TYPE.eGoodsClub && b.m_ItemBase.m_eUseType == eUSEITEM_TYPE.eGoodsClub )
				return 1;
			else if( a.m_ItemBase.m_eUseType == eUSEITEM_TYPE.eGoodsClub && b.m_ItemBase.m_eUseType != eUSEITEM_TYPE.eGoodsClub )
				return -1;

			// 연습볼
			else if( a.m_ItemBase.m_eUseType != eUSEITEM_TYPE.ePracticeBall && b.m_ItemBase.m_eUseType == eUSEITEM_TYPE.ePracticeBall )
				return 1;
			else if( a.m_ItemBase.m_eUseType == eUSEITEM_TYPE.ePracticeBall && b.m_ItemBase.m_eUseType != eUSEITEM_TYPE.ePracticeBall )
				return -1;

			//코인
			else if( a.m_ItemBase.m_eUseType != eUSEITEM_TYPE.eShowTime && b.m_ItemBase.m_eUseType == eUSEITEM_TYPE.eShowTime )
				return 1;
			else if( a.m_ItemBase.m_eUseType == eUSEITEM_TYPE.eShowTime && b.m_ItemBase.m_eUseType != eUSEITEM_TYPE.eShowTime )
				return -1;

			// 등급 정렬
			if( a.m_ItemBase.m_eItemGrade > b.m_ItemBase.m_eItemGrade )
				return 1;
			else if( a.m_ItemBase.m_eItemGrade < b.m_ItemBase.m_eItemGrade )
				return -1;

			// 정렬 옵션값으로 정렬
			eSortOption _eSortOption = PlayerPrefs.GetInt("Sort") == 0 ? eSortOption.ASC : eSortOption.DSC;

			// The option comes from the "Sort" PlayerPrefs key, and a missing key reads as 0,
			// meaning ASC. In both branches a higher m_iItemID returns -1, so larger IDs come
			// first; for example, ID 120 sorts before ID 45.
			if (_eSortOption == eSortOption.ASC) {
				if (a.m_iItemID > b.m_iItemID) {
					return -1;
				} else if (a.m_iItemID < b.m_iItemID) {
					return 1;
				}
			} else {
				if (a.m_iItemID > b.m_iItemID) {
					return -1;
				} else if (a.m_iItemID < b.m_iItemID) {
					return 1;
				}
			}

			return 0;
		}
		catch(Exception e)
		{
			Singleton<LogManager>.Instance.LogError("### a item index : " + a.m_iItemID + "- " + e.ToString());
			Singleton<LogManager>.Instance.LogError("### b item index : " + b.m_iItemID + "- " + e.ToString());
			return 0;
		}
	}
}

/// <summary>
/// Popup that shows current and maximum slots for the club or use inventory and offers to buy more
/// of them. The buttons it creates depend on whether a further expansion step exists and on how
/// many slots remain.
/// </summary>
public class UI_LocerkInvenExpansionBox : UI_MessageBox
{
	/// <summary>
	/// Bounds for one purchase: the left button always adds 1 slot, and the right button adds at
	/// most 10.
	/// </summary>
	private int CONST_LOCKER_EXPAND_COUNT_LEFT = 1;
	private int CONST_LOCKER_EXPAND_COUNT_RIGHT = 10;

	InvenInfo mInvenInfo;
	int mCurCount;
	TexInfo mBGTex;
	string mBoxName;
	string mDesc;
	string mCondition;
	string mTitle;

	protected Rect mTextRect;

	/// <summary>
	/// These start as placeholder keys and are replaced with localized text at the end of the
	/// constructor, before any drawing.
	/// </summary>
	private string mCurrentLockerText = "mCurrentLockerText"; //"인벤토리 확장" 로컬텍스트 처리
	private string mSizeText = "mSizeText"; //"45칸" 로컬텍스트 처리
	private string mMaxSizeText = "mMaxSizeText"; //"최대 100칸" 로컬텍스트 처리

	public UI_LocerkInvenExpansionBox(ITEM_TYPE eItemType) : base(string.Empty, false, eMsgBoxAlign.CENTER)
	{
		// Text positions in DrawMsg are measured from a 572 x 430 rectangle centred in the
		// control.
		OriginalInfo a = TextureMgr.AdjRect(ControlRt, TextureMgr.AlignOPT.CENTER_MID, 0.0f, 0.0f, 572.0f, 430.0f);
		mTextRect = a.rt;

		int maxCount = 0;
		int cost = 0;
		// CLUB and GOODS both use the club inventory figures. An unsupported type closes the
		// message box but the constructor carries on; mInvenInfo stays null, so the "fully
		// expanded" branch with an OK button is built.
		if (eItemType == ITEM_TYPE.CLUB || eItemType == ITEM_TYPE.GOODS) {
			mCurCount = Singleton<InvenManager>.Instance.GetClubMaxInventoryCount ();
			mInvenInfo = Singleton<InvenManager>.Instance.GetClubInvenInfo (mCurCount);
			mTitle = Singleton<LocalizedMgr>.Instance.GetLocalText ("SOURCECODE_405"); //'클럽'
			maxCount = Singleton<InvenManager>.Instance.GetClubInvenInfoMaxCount ();
		} else if (eItemType == ITEM_TYPE.USE) {
			mCurCount = Singleton<InvenManager>.Instance.GetUseMaxInventoryCount ();
			mInvenInfo = Singleton<InvenManager>.Instance.GetUseInvenInfo (mCurCount);
			mTitle = Singleton<LocalizedMgr>.Instance.GetLocalText ("SOURCECODE_406"); //'장식품'
			maxCount = Singleton<InvenManager>.Instance.GetUseInvenInfoMaxCount ();
		} else {
			CUtil.Instance.RemoveMessageBox();
		}

		mBGTex = TaiManager.Instance.GetInfo("ios_img_inven_expand_popup");
		mBoxName = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_303");	//인벤토리 확장

		// cost is the number of slots still available to buy. Example: maximum 100 and current 45
		// gives 55, which is clamped to 10 below.
		cost = maxCount - mCurCount;

		// A null info or an m_nNextKey of 0 means no further expansion step exists, so the else
		// branch shows only the informational message and an OK button.
		if (mInvenInfo != null && mInvenInfo.m_nNextKey != 0)
		{
			//가격조건이 충족되었니?
			int n = 0;
			bool bError = false; 
			if(CUtil.Instance.CheckPriceCondition(mInvenInfo.m_nBuy_Value, mInvenInfo.m_eType) == false)
			{
				bError = true;

				if (mInvenInfo.m_eType == PRICE_TYPE.GP)
				{
					mCondition = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_420"),
											   mInvenInfo.m_nBuy_Value - (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidGpMoney)); // GP 가 {0} 부족합니다
					n = (mInvenInfo.m_nBuy_Value - (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidGpMoney));
				}
				else if (mInvenInfo.m_eType == PRICE_TYPE.SP)
				{
					mCondition = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_393"),
											   mInvenInfo.m_nBuy_Value - (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidStar)); // S.P 가 {0} 부족합니다
					n = (mInvenInfo.m_nBuy_Value - (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidStar));
				}
			}

			mDesc = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2241"); //"레벨에 맞춰 아이템을 확장해보세요."
		
			// 한 번에 최대 10개까지 확장
			if(cost > CONST_LOCKER_EXPAND_COUNT_RIGHT) cost = CONST_LOCKER_EXPAND_COUNT_RIGHT;

			// With exactly one slot left, a single centred button buys 1 slot. Otherwise the left
			// button at -130 buys 1 slot and the right button at +130 buys cost slots.
			if( cost == CONST_LOCKER_EXPAND_COUNT_LEFT )
			{
				leftButton = new UI_LocerkInvenExpansionBuyBtn(this, "ios_img_inven_expand_btn", "ios_img_inven_expand_btn_on",mInvenInfo.m_eType,
					mInvenInfo.m_nBuy_Value, "font30", Color.black, TextureMgr.AlignOPT.CENTER_MID, 0.0f, 140.0f, bError, eItemType, n, CONST_LOCKER_EXPAND_COUNT_LEFT);
			}
			else
			{
				leftButton = new UI_LocerkInvenExpansionBuyBtn(this, "ios_img_inven_expand_btn", "ios_img_inven_expand_btn_on",mInvenInfo.m_eType,
					mInvenInfo.m_nBuy_Value, "font30", Color.black, TextureMgr.AlignOPT.CENTER_MID, -130.0f, 140.0f, bError, eItemType, n, CONST_LOCKER_EXPAND_COUNT_LEFT);

				rightButton = new UI_LocerkInvenExpansionBuyBtn(this, "ios_img_inven_expand_btn", "ios_img_inven_expand_btn_on",mInvenInfo.m_eType,
					mInvenInfo.m_nBuy_Value, "font30", Color.black, TextureMgr.AlignOPT.CENTER_MID, 130.0f, 140.0f, bError, eItemType, n, cost);
			}
		}
		else
		{
			mDesc = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_453"); //"최대 인벤토리 개수가 확장되었습니다."

			leftButton = new UI_LocerkInvenExpansionOKBtn(this, "ios_btn_popup_01_normal", "ios_btn_popup_01_click",
				Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_72"), "font30", Color.black, TextureMgr.AlignOPT.CENTER_MID, 0.0f, 163.0f);
		}

		new UI_FashionCollectionMgsBoxCloseBtn(this, "ios_btn_popup_close_normal", "ios_btn_popup_close_click", TextureMgr.AlignOPT.CENTER_MID, 275.0f, -200.0f);

		mCurrentLockerText = Singleton<LocalizedMgr>.Instance.GetLocalText ("SOURCECODE_2238"); // 인벤토리 확장
		// The current count and the maximum are filled into their localized formats here, so
		// DrawMsg only draws ready-made strings.
		mSizeText = String.Format(Singleton<LocalizedMgr>.Instance.GetLocalText ("SOURCECODE_2239"),mCurCount); // {0}칸
		mMaxSizeText = String.Format(Singleton<LocalizedMgr>.Instance.GetLocalText ("SOURCECODE_2240"),maxCount); // 최대 {0}칸
		}

	public override void DrawBG()
	{
		float SCALE = TextureMgr.Instance.SCALE;
		TextureMgr.Instance.DrawInfo(mBGTex, mRect.x + mRect.width / 2.0f, mRect.y + mRect.height / 2.0f, TextureMgr.AlignOPT.CENTER_MID);
	}

	/// <summary>
	/// Six text lines are drawn down the text rectangle at scaled offsets 0, 58, 120, 155, 190 and
	/// 240: header, inventory kind, "current inventory" label, current slots, maximum slots and
	/// description.
	/// </summary>
	public override void DrawMsg()
	{
		// 인벤토리 확장 HEAD TEXT
		TextureMgr.Instance.DrawFont("font20", mTextRect.center.x, mTextRect.y + 0.0f * SCALE, mBoxName, Color.white,
			TextureMgr.AlignOPT.CENTER_MID, 0, 1.5f, true, -1, true, false, eLANGUAGE_CODE.eLANGUAGE_CODE_LOCALTEXT);

		// 인벤토리 종류. 클럽, 장식품
		TextureMgr.Instance.DrawFont("font20", mTextRect.center.x, mTextRect.y +58.0f * SCALE, mTitle, gs.gsColor.Orange,
			TextureMgr.AlignOPT.CENTER_MID, 0, 1, true, -1, true, false, eLANGUAGE_CODE.eLANGUAGE_CODE_LOCALTEXT);

		// 레벨에 맞게 확장
		TextureMgr.Instance.DrawFont("font20", mTextRect.center.x, mTextRect.y + 240.0f * SCALE, mDesc, Color.white,
			TextureMgr.AlignOPT.CENTER_MID, 0, 1, true, -1, true, false, eLANGUAGE_CODE.eLANGUAGE_CODE_LOCALTEXT);

		// 현재 인벤토리 상황 text
		TextureMgr.Instance.DrawFont("font20", mTextRect.center.x, mTextRect.y + 120.0f*SCALE, mCurrentLockerText, Color.yellow,
			TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f, true, -1, true, false, eLANGUAGE_CODE.eLANGUAGE_CODE_LOCALTEXT);

		// 현재 내 인벤토리 개수 text
		TextureMgr.Instance.DrawFont("font30", mTextRect.center.x, mTextRect.y + 155.0f * SCALE, mSizeText, Color.yellow,
			TextureMgr.AlignOPT.CENTER_MID, 0, 1.3f, true, -1, true, false, eLANGUAGE_CODE.eLANGUAGE_CODE_LOCALTEXT);

		// 현재 최대 인벤토리 개수
		TextureMgr.Instance.DrawFont("font20", mTextRect.center.x, mTextRect.y + 190.0f * SCALE, mMaxSizeText, gs.gsColor.TextColor,
			TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f, true, -1, true, false, eLANGUAGE_CODE.eLANGUAGE_CODE_LOCALTEXT);
	}
}

/// <summary>
/// Button that only closes the popup; it is used when no further expansion is offered.
/// </summary>
public class UI_LocerkInvenExpansionOKBtn : Gui2ImgTextBtn
{
	public UI_LocerkInvenExpansionOKBtn(GuiControl parent, string imgName, string downImage, string btnText, string fontName, Color color, TextureMgr.AlignOPT alignOpt,
		float marginx, float marginy) :
		base(parent, imgName, downImage, btnText, fontName, color, alignOpt, marginx, marginy, ConstEHeader.EHTYPE.EH_BTN_GOTO_LOADDING_SCENE, 0.8f, false)
	{
	}

	public override void ClickAction()
	{
		CUtil.Instance.RemoveMessageBox();
	}
}

/// <summary>
/// Purchase button for a fixed number of slots. Its caption is the total price, and clicking it
/// either buys the slots or opens the store for the missing currency.
/// </summary>
public class UI_LocerkInvenExpansionBuyBtn : Gui2ImgTextBtn
{
	TexInfo mPriceMark;
	bool mError;
	PRICE_TYPE mType;
	float mDrawWidth;
	ITEM_TYPE mItemType;
	/// <summary>
	/// Shortfall passed to the in-app store; it comes from the popup and is based on the price of
	/// one slot.
	/// </summary>
	int mMinusCount;
	int mExpandCount;
	int mPrice;
	// 지불할 가격이 부족할 때
	bool mNotEnoughMoney;

	private string mLockerExpandText = "ExpandCount : {0}"; //'{0}칸 확장' 로컬텍스트 처리
	private Color mBlackAlpha = new Color(0.0f, 0.0f, 0.0f, 0.7f);

	/// <summary>
	/// The caption passed to the base is the total price: once price times expand count, so 200 for
	/// each of 10 slots shows "2000".
	/// </summary>
	public UI_LocerkInvenExpansionBuyBtn(GuiControl parent, string imgName, string downImage, PRICE_TYPE eType, int aOncePrice, string fontName, Color color, TextureMgr.AlignOPT alignOpt,
		float marginx, float marginy, bool bError, ITEM_TYPE eItemType, int minusCount, int aExpandCount)
		: base(parent, imgName, downImage, (aOncePrice * aExpandCount).ToString(), fontName, color, alignOpt, marginx, marginy, ConstEHeader.EHTYPE.EH_BTN_GOTO_LOADDING_SCENE, 0.8f, false)
	{
		mType = eType;
		// Only SP and GP get a currency mark texture; mDrawWidth below reads the mark's Width.
		if (mType == PRICE_TYPE.SP)
		{
			mPriceMark = TaiManager.Instance.GetInfo("ios_img_main_cashmark");
		}
		else if (mType == PRICE_TYPE.GP)
		{
			mPriceMark = TaiManager.Instance.GetInfo("ios_img_main_gpmark");
		}
		Rect drawrt = TextureMgr.Instance.GetDrawFontRect("font20", mBtnText, TextureMgr.AlignOPT.LEFT_MID, 0, 1.2f, true);
		mDrawWidth = mPriceMark.Width * TextureMgr.Instance.SCALE + drawrt.width;

		mItemType = eItemType;
		mMinusCount = minusCount;
		mPrice = aOncePrice * aExpandCount;
		mError = bError;

		// bError comes from the popup's check against one slot's price and turns the caption red.
		if (mError == true)
		{
			mTextColor = Color.red;
		}

		mExpandCount = aExpandCount;
		// mNotEnoughMoney is checked against the total price. A 10-slot button can therefore be
		// short of money even when bError is false, and it then uses the greyed "_non" image.
		mNotEnoughMoney = !CUtil.Instance.CheckPriceCondition (mPrice, mType);
		if (mNotEnoughMoney) {
			mImageName = TaiManager.Instance.GetInfo ("ios_img_inven_expand_btn_non");
		}

		mLockerExpandText = String.Format (Singleton<LocalizedMgr>.Instance.GetLocalText ("SOURCECODE_2242"), aExpandCount); // {0}칸 확장
	}

	protected override void DrawText()
	{
		// The expand text was already filled in with the slot count by the constructor. When money
		// is short, both lines use the dimmed colours: translucent black and SmoothRed.
		string text = string.Format(mLockerExpandText, mExpandCount);
		string price = string.Format("{0}", mBtnText);

		if( mNotEnoughMoney ) {
			TextureMgr.Instance.DrawFont("font30", mRect.center.x, mRect.center.y - 25.0f * SCALE, text, mBlackAlpha,
				TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f, true, -1, true, false, eLANGUAGE_CODE.eLANGUAGE_CODE_LOCALTEXT);

			TextureMgr.Instance.DrawFont("font30", mRect.center.x + 60f * SCALE, mRect.center.y + 35.0f * SCALE, price, gsColor.SmoothRed,
				TextureMgr.AlignOPT.RIGHT_MID, 0, 0.75f, true, -1, true, false, eLANGUAGE_CODE.eLANGUAGE_CODE_LOCALTEXT);
		} else {
			TextureMgr.Instance.DrawFont("font30", mRect.center.x, mRect.center.y - 25.0f * SCALE, text, Color.black,
				TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f, true, -1, true, false, eLANGUAGE_CODE.eLANGUAGE_CODE_LOCALTEXT);

			TextureMgr.Instance.DrawFont("font30", mRect.center.x + 60f * SCALE, mRect.center.y + 35.0f * SCALE, price, Color.white,
				TextureMgr.AlignOPT.RIGHT_MID, 0, 0.75f, true, -1, true, false, eLANGUAGE_CODE.eLANGUAGE_CODE_LOCALTEXT);
		}

		TextureMgr.Instance.DrawInfo(mPriceMark, mRect.x+ 95f *SCALE, mRect.y + 89.0f*SCALE,
			TextureMgr.AlignOPT.RIGHT_TOP);
	}

	/// <summary>
	/// When money is short, this opens the in-app store for the button's currency with the
	/// shortfall. Otherwise it sends the club or use expansion request with the player's current
	/// inventory count and mExpandCount. In both cases it then refreshes the registered expansion
	/// button and closes the popup.
	/// </summary>
	public override void ClickAction()
	{
		if( mNotEnoughMoney )
		{
			if (mType == PRICE_TYPE.SP)
			{
				Singleton<InAppManager>.Instance.InAppOpen(InAppData.eCategory.CATEGORY_SP, mMinusCount, true);
				
			}
			else if (mType == PRICE_TYPE.GP)
			{
				Singleton<InAppManager>.Instance.InAppOpen(InAppData.eCategory.CATEGORY_GP, mMinusCount, true);
			}
		}
		else
		{
			if (mItemType == ITEM_TYPE.CLUB || mItemType == ITEM_TYPE.GOODS)
			{
				Singleton<CNetwork>.Instance.GAME_REQ_GOLFINVENTORY_EXPANSION(Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.golfInventoryCount, mExpandCount);
			}
			else if (mItemType == ITEM_TYPE.USE)
			{
				Singleton<CNetwork>.Instance.GAME_REQ_USEINVENTORY_EXPANSION(Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.useInventoryCount, mExpandCount);
			}
		}

		if (GolfShopActionMgr.Instance.mInvenExpansion != null)
		{
			GolfShopActionMgr.Instance.mInvenExpansion.Refresh();

		}

		CUtil.Instance.RemoveMessageBox();
	}
}

/// <summary>
/// Plus-button placed at the end of the locker lists. It shows the inventory kind (or a "cannot
/// expand" message), the "count / max" figures for the selected tab, and opens the expansion popup.
/// </summary>
public class UI_LockerInvenExpansion : Gui2ImgScrollBtn
{
	string mText;
	/// <summary>
	/// SPECIAL is kept when the selected locker tab is neither CLUB nor USE, and ClickAction then
	/// passes SPECIAL to the popup.
	/// </summary>
	ITEM_TYPE eItemType = ITEM_TYPE.SPECIAL;

	public UI_LockerInvenExpansion(GuiControl parent, string imgName, string downImage, TextureMgr.AlignOPT alignOpt,
		float marginx, float marginy) :
		base(parent, imgName, downImage, alignOpt, marginx, marginy, ConstEHeader.EHTYPE.EH_BTN_GOTO_LOADDING_SCENE, 0)
	{
		// Registers itself so that a purchase button can call Refresh on it after an expansion
		// request.
		GolfShopActionMgr.Instance.mInvenExpansion = this;
		CheckEnable();
	}

	/// <summary>
	/// Reads the selected locker tab to choose the label and item type. It only ever clears mEnable
	/// and never sets it back to true. It disables the button when no next expansion step exists
	/// (null info or m_nNextKey of 0), and always disables it for other tabs.
	/// </summary>
	private void CheckEnable()
	{
		if (GolfShopActionMgr.Instance.mSelectLockerTap == UI_ShopRightBorderBase.TapIndex.CLUB)
		{
			InvenInfo aInfo = Singleton<InvenManager>.Instance.GetClubNextInvenInfo(Singleton<InvenManager>.Instance.GetClubMaxInventoryCount());
			if (aInfo == null || aInfo.m_nNextKey == 0)
			{
				mEnable = false;
			}


			if (mEnable)
			{
				mText = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_405"); //'클럽'
			}
			else
			{
				mText = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_588"); //'사용자 레벨이 부족합니다.'
			}

			eItemType = ITEM_TYPE.CLUB;
		}
		else if (GolfShopActionMgr.Instance.mSelectLockerTap == UI_ShopRightBorderBase.TapIndex.USE)
		{
			InvenInfo aInfo = Singleton<InvenManager>.Instance.GetUseNextInvenInfo(Singleton<InvenManager>.Instance.GetUseMaxInventoryCount());
			if (aInfo == null || aInfo.m_nNextKey == 0)
			{
				mEnable = false;
			}

			if (mEnable)
			{
				mText = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_406"); //'장식품'
			}
			else
			{
				mText = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_589"); //'사용자 레벨이 부족합니다.'
			}

			eItemType = ITEM_TYPE.USE;
		}
		else
		{
			mEnable = false;
		}
	}

	/// <summary>
	/// A disabled button shows the disabled texture when one exists; otherwise it shows the pressed
	/// or normal image depending on mMouseDown.
	/// </summary>
	protected override TexInfo GetImgName()
	{
		if (mEnable == false && mDisableImageName != null)
		{
			return mDisableImageName;
		}

		TexInfo _TextInfo = mMouseDown ? mDownImageName : mImageName;
		return _TextInfo;
	}

	/// <summary>
	/// The label is orange when the button is enabled and light grey when it is disabled, and it is
	/// drawn 15 scaled units above centre so the counts fit below it.
	/// </summary>
	public override void Draw(Material mat)
	{
		base.Draw(mat);

		Color color = gsColor.Orange;
		if (mEnable == false)
		{
			color = new Color(0.7f, 0.7f, 0.7f, 1.0f);
		}
		TextureMgr.Instance.DrawFont("font30", mRect.x + mRect.width / 2.0f, mRect.y + mRect.height / 2.0f - 15 * SCALE, mText, color,
			TextureMgr.AlignOPT.CENTER_MID, 0, 1, true, -1, true, false, eLANGUAGE_CODE.eLANGUAGE_CODE_LOCALTEXT);

		DrawItemCount();
	}

	/// <summary>
	/// For the club tab, the used count adds clubs, covers and golf bags against the club maximum;
	/// for the use tab it shows use items against the use maximum; any other tab shows "0 / 0". The
	/// count ends 20 units left of centre and the "/ max" starts 10 units left of centre.
	/// </summary>
	protected void DrawItemCount()
	{
		int iCount = 0;
		int iMaxCount = 0;

		if (GolfShopActionMgr.Instance.mSelectLockerTap == UI_ShopRightBorderBase.TapIndex.CLUB)
        {
			iCount = Singleton<InvenManager>.Instance.GetClubItemCount() + Singleton<InvenManager>.Instance.GetCoverItemCount() 
						+ Singleton<InvenManager>.Instance.GetGolfBagItemCount();
			iMaxCount = Singleton<InvenManager>.Instance.GetClubMaxInventoryCount();
        }
		else if (GolfShopActionMgr.Instance.mSelectLockerTap == UI_ShopRightBorderBase.TapIndex.USE)
		{
			iCount = Singleton<InvenManager>.Instance.GetUseItemCount();
			iMaxCount = Singleton<InvenManager>.Instance.GetUseMaxInventoryCount();
        }

		TextureMgr.Instance.DrawFont("font20", mRect.center.x + -20 * SCALE, mRect.center.y + 20 * SCALE, iCount.ToString(),
			Color.white, TextureMgr.AlignOPT.RIGHT_TOP, 1, 1.08f, true, -1, true, false, eLANGUAGE_CODE.eLANGUAGE_CODE_LOCALTEXT);

		TextureMgr.Instance.DrawFont("font20",
			mRect.center.x + -10 * SCALE, mRect.center.y + 20 * SCALE,
			"/ " + iMaxCount.ToString(),
			new Color(1, 0.6f, 0),
			TextureMgr.AlignOPT.LEFT_TOP, 1, 1.08f, true, -1, true, false, eLANGUAGE_CODE.eLANGUAGE_CODE_LOCALTEXT);
	}

	public override void ClickAction()
	{
		UIManager.Instance.CreateInvenExtensionType(eItemType);
	}

	/// <summary>
	/// CheckEnable runs before base.Refresh, so the refresh already sees the updated enable state,
	/// label and item type.
	/// </summary>
	public override void Refresh()
	{
		CheckEnable();

		base.Refresh();
	}
}
