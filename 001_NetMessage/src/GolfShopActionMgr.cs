using UnityEngine;

/// <summary>
/// What the shop and locker screens have chosen and the controls they share: the selected item
/// and its button, the goods being bought, the open tab and page, and the borders and buttons
/// that other screens refresh or close.
/// </summary>
public class GolfShopActionMgr : Singleton<GolfShopActionMgr>
{
	// 선택된 아이템
	public InvenItemBase Item = null;
	public UI_LockerItemListBtn2 SelectLockerItemBtn = null;
	public UI_Locker_Slot mSelectSlot = null;
	public bool mIsEmptySlotTouch = false;
	public bool mIsSort = false;

	// 구매중인 상품
	public GoodsBase Goods = null;
	public GoodsBase BuyGoods = null;
	public InAppData mInAppData = null;
	public TrophyShopData TrophyData = null;
	public bool mHaveItem = false;

	// 락커 탭과 페이지
	public UI_ShopRightBorderBase.TapIndex mSelectLockerTap = UI_ShopRightBorderBase.TapIndex.CLUB;
	public int mLockerTapScrollPage = 0;
	public int mSelectLockerFashionScrollPage = 0;

	// 화면 컨트롤
	public UI_ShopRightBorderBase ShopRightBorder = null;
	public UI_LockerLeftBorder LeftBoarder = null;
	public GuiControl ScrollY = null;
	public GuiButton LeftOpenBtn = null;
	public GuiButton LeftCloseBtn = null;
	public UI_LockerRightBorder2 mLockerRightBorder = null;
	public UI_LockerRightBorderBtnSet2 mLockerRightBtnSet = null;
	public UI_LockerInvenExpansion mInvenExpansion = null;
	public UI_EnchantItemCloseBtn mEnchantItemCloseBtn = null;
	public UI_EnchantItem_AddBtn mEnchantItemAddBtn = null;

	// The item description opened from the shop list.
	private GameObject m_ItemDescParent = null;

	/// <summary>
	/// The locker opens on the club tab.
	/// </summary>
	public void InitSelectLockerTap()
	{
		mSelectLockerTap = UI_ShopRightBorderBase.TapIndex.CLUB;
	}

	/// <summary>
	/// Shows the description of the item at the position of the list button that asked for it.
	/// </summary>
	public void OpenItemDescWindow(ItemBase item, Vector2 pos)
	{
		if (item == null)
			return;

		if (m_ItemDescParent == null)
			m_ItemDescParent = new GameObject("ItemDesc");

		UIManager.Instance.DestroyItemDesc(m_ItemDescParent);
		UIManager.Instance.CreateItemDesc(m_ItemDescParent, item, new Vector3(pos.x, pos.y, 0f));
	}

	/// <summary>
	/// Whether the goods being bought add a fashion set the player does not have yet, which is
	/// what gives the collection bonus.
	/// </summary>
	public bool BonusExpCheck()
	{
		if (Goods == null)
			return false;

		return Singleton<FashionSetManager>.Instance.HasFashionItem(Goods) == false;
	}
}
