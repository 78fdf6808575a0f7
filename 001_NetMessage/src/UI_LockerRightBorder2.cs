/*
 * Builds the right side of the locker screen. The bottom buttons depend on
 * LockerFunctionsManager's mode: selling-at-once and protecting each get an action button plus a
 * cancel button, and any other mode gets three function buttons and the tab button set.
 * FactoryScrollMenu turns a tab number into a preview slot and a tab-specific scroll stored in
 * m_LockerScroll, then applies the saved sort through SortDataLoad. onDestroy returns the mode to
 * NONE.
 */
using UnityEngine;

public class UI_LockerRightBorder2 : UI_ShopRightBorderBase
{
	/// <summary>
	/// Preview slot placed on the parent control; FactoryScrollMenu destroys it before creating the
	/// next one, so only one exists at a time.
	/// </summary>
	private GuiControl mSlot;

	/// <summary>The locker's selected item.</summary>
	public InvenItemBase mItem
	{
		get { return GolfShopActionMgr.Instance.Item; }
	}

	protected UI_LockerFunctionsSellingAtOnceButton mLockerFunctionsSellingAtOnceBtn;

	protected UI_LockerFunctionsProtectSetupButton mLockerFunctionsProtectSetupBtn;

	protected UI_LockerFunctionsSortingButton mLockerFunctionsSortingBtn;

	protected UI_LockerProtectingBtn mLockerProtectingBtn;

	protected UI_LockerSellingAtOnceBtn mSellingAtOnceBtn;

	protected UI_LockerFunctionsCancelBtn mLockerFunctionCancelBtn;

	protected UI_LockerRightBorderBtnSet2 btnSet;

	protected TexInfo mSellCheckTex;

	public UI_LockerRightBorder2(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, int loopCount)
		: base(parent, alignOpt, marginx, marginy, loopCount)
	{
		CreateChildControl();
		mInfo1 = TaiManager.Instance.GetInfo("ios_img_shop_bg_new08_78%");
		mSellCheckTex = TaiManager.Instance.GetInfo("ios_inven_icon_top_sell");
	}

	public void ResetUI()
	{
		// Each button is destroyed and its field cleared, because Draw and DrawLeftMenuItems use
		// null checks to decide what to show, and CreateChildControl only assigns the fields of
		// the new mode. btnSet is kept and refreshed instead.
		if (mLockerFunctionsSellingAtOnceBtn != null)
		{
			mLockerFunctionsSellingAtOnceBtn.Destroy(false);
		}
		if (mLockerFunctionsProtectSetupBtn != null)
		{
			mLockerFunctionsProtectSetupBtn.Destroy(false);
		}
		if (mLockerFunctionsSortingBtn != null)
		{
			mLockerFunctionsSortingBtn.Destroy(false);
		}
		if (mSellingAtOnceBtn != null)
		{
			mSellingAtOnceBtn.Destroy(false);
		}
		if (mLockerFunctionCancelBtn != null)
		{
			mLockerFunctionCancelBtn.Destroy(false);
		}
		if (mLockerProtectingBtn != null)
		{
			mLockerProtectingBtn.Destroy(false);
		}
		mLockerFunctionsSellingAtOnceBtn = null;
		mLockerFunctionsProtectSetupBtn = null;
		mLockerFunctionsSortingBtn = null;
		mSellingAtOnceBtn = null;
		mLockerFunctionCancelBtn = null;
		mLockerProtectingBtn = null;
		CreateChildControl();
	}

	protected void CreateChildControl()
	{
		// Any mode other than the two checked here, including NONE, falls through to the normal
		// layout, with buttons at x 40, 200 and 360.
		if (Singleton<LockerFunctionsManager>.Instance.m_LOCKER_FUNCTIONS_MODE == eLOCKER_FUNCTIONS_MODE.SELLING_AT_ONCE)
		{
			mSellingAtOnceBtn = new UI_LockerSellingAtOnceBtn(this, TextureMgr.AlignOPT.LEFT_BOT, 40f, 10f, 0.87f);
			mLockerFunctionCancelBtn = new UI_LockerFunctionsCancelBtn(this, TextureMgr.AlignOPT.LEFT_BOT, 398f, 10f);
		}
		else if (Singleton<LockerFunctionsManager>.Instance.m_LOCKER_FUNCTIONS_MODE == eLOCKER_FUNCTIONS_MODE.PROTECTING)
		{
			mLockerProtectingBtn = new UI_LockerProtectingBtn(this, TextureMgr.AlignOPT.LEFT_BOT, 40f, 10f);
			mLockerFunctionCancelBtn = new UI_LockerFunctionsCancelBtn(this, TextureMgr.AlignOPT.LEFT_BOT, 398f, 10f);
		}
		else
		{
			mLockerFunctionsSellingAtOnceBtn = new UI_LockerFunctionsSellingAtOnceButton(this, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2064"), TextureMgr.AlignOPT.LEFT_BOT, 40f, 10f);
			mLockerFunctionsProtectSetupBtn = new UI_LockerFunctionsProtectSetupButton(this, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2065"), TextureMgr.AlignOPT.LEFT_BOT, 200f, 10f);
			mLockerFunctionsSortingBtn = new UI_LockerFunctionsSortingButton(this, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2066"), TextureMgr.AlignOPT.LEFT_BOT, 360f, 10f);
			// The tab button set is created once, and its constructor clicks the saved tab; later
			// rebuilds only refresh it.
			if (btnSet == null)
			{
				btnSet = new UI_LockerRightBorderBtnSet2(this, TextureMgr.AlignOPT.RIGHT_TOP, 25f, 8f, 462f, 60f, 108f);
			}
			else
			{
				btnSet.Refresh();
			}
		}
	}

	public override void Update(int timeElapsed)
	{
		base.Update(timeElapsed);
		// The inventory tutorial starts on any update where all of these hold: no tutorial is
		// running, no pop-up is queued or remaining, the canvas holds exactly two child controls,
		// the old GUI is active, and mAniEnd is set.
		if (!Singleton<TutorialManager>.Instance.IsTutorialPlaying() && Singleton<PopUpQueMgr>.Instance.EmptyQueue() && GuiManager.Instance.Canvas.GetChildControlCount() == 2 && UIManager.Instance.CurrentGUI == UIManager.eGUIType.OLDGUI && !UIManager.Instance.IsRemainPopupQueue() && mAniEnd)
		{
			Singleton<TutorialManager>.Instance.MakeTutorial_Start(TutorialStruct.TUTORIAL_START_TYPE.eTUTORIAL_START_TYPE_INVENTORY, true, TutorialStruct.TUTORIAL_TYPE.eTUTORIAL_TYPE_MAX);
		}
	}

	protected void DrawLeftMenuItems()
	{
		if (mSellingAtOnceBtn != null)
		{
			// The shown limit is m_nLockerButtonCount capped at 10, so with 4 items checked and a
			// count of 14 the text reads "4/10".
			int num = Singleton<LockerFunctionsManager>.Instance.m_nLockerButtonCount;
			if (num > 10)
			{
				num = 10;
			}
			TextureMgr.Instance.DrawInfo(mSellCheckTex, mRect.x + 210f * GuiControl.SCALE, mRect.y + 530f * GuiControl.SCALE, TextureMgr.AlignOPT.LEFT_BOT);
			string s = $"{Singleton<LockerFunctionsManager>.Instance.m_ListCheckingItemInventoryInfo.Count}/{num}";
			TextureMgr.Instance.DrawFont("font30", mRect.x + 250f * GuiControl.SCALE, mRect.y + 530f * GuiControl.SCALE, s, gs.gsColor.Orange, TextureMgr.AlignOPT.LEFT_BOT, 0, 0.95f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.USA_CODE_US);
		}
	}

	public override void Draw(Material mat)
	{
		base.Draw(mat);
		// Only the buttons of the two special modes are drawn here; the counter is drawn last and
		// appears only while the selling button exists.
		if (mSellingAtOnceBtn != null)
		{
			mSellingAtOnceBtn.DrawBtn(mat);
		}
		if (mLockerFunctionCancelBtn != null)
		{
			mLockerFunctionCancelBtn.DrawBtn(mat);
		}
		if (mLockerProtectingBtn != null)
		{
			mLockerProtectingBtn.DrawBtn(mat);
		}
		DrawLeftMenuItems();
	}

	protected override UI_ShopScroll FactoryScrollMenu(int nTapNum)
	{
		// The slot rectangle is -280, 85, 390, 270, aligned centre-top on the parent; the scroll
		// rectangle is 45, 78, 480, 405, aligned left-top in this panel.
		float num = -280f;
		float num2 = 85f;
		float num3 = 390f;
		float num4 = 270f;
		float num5 = 45f;
		float num6 = 78f;
		float num7 = 480f;
		float num8 = 405f;
		if (mSlot != null)
		{
			mSlot.DestroyCtrl();
			mSlot = null;
		}
		// Tabs 1, 3 and 6 show the club slot and club model for the club, use and etc lists; tab 2
		// shows the fashion slot and the avatar. Any other number returns null after the old slot
		// is already gone, leaving m_LockerScroll unchanged.
		switch (nTapNum)
		{
		case 1:
			mSlot = new UI_Locker_GolfSlot(mParentControl, TextureMgr.AlignOPT.CENTER_TOP, num, num2, num3, num4);
			GolfShopActionMgr.Instance.mSelectLockerTap = TapIndex.CLUB;
			Singleton<OutGameEntityManager>.Instance.ShowClub();
			Singleton<LockerFunctionsManager>.Instance.m_LockerScroll = new UI_LockerClubScroll2(this, TextureMgr.AlignOPT.LEFT_TOP, num5, num6, num7, num8);
			// SortDataLoad runs after m_LockerScroll is assigned, because it returns early on null
			// and sorts whatever scroll is stored there.
			SortDataLoad();
			return Singleton<LockerFunctionsManager>.Instance.m_LockerScroll;
		case 2:
			mSlot = new UI_Locker_FashionSlot(mParentControl, TextureMgr.AlignOPT.CENTER_TOP, num, num2, num3, num4);
			GolfShopActionMgr.Instance.mSelectLockerTap = TapIndex.FASHION;
			Singleton<OutGameEntityManager>.Instance.ShowAvatar();
			Singleton<LockerFunctionsManager>.Instance.m_LockerScroll = new UI_LockerFashionScroll2(this, TextureMgr.AlignOPT.LEFT_TOP, num5, num6, num7, num8);
			SortDataLoad();
			return Singleton<LockerFunctionsManager>.Instance.m_LockerScroll;
		case 3:
			mSlot = new UI_Locker_GolfSlot(mParentControl, TextureMgr.AlignOPT.CENTER_TOP, num, num2, num3, num4);
			GolfShopActionMgr.Instance.mSelectLockerTap = TapIndex.USE;
			Singleton<OutGameEntityManager>.Instance.ShowClub();
			Singleton<LockerFunctionsManager>.Instance.m_LockerScroll = new UI_LockerUseScroll2(this, TextureMgr.AlignOPT.LEFT_TOP, num5, num6, num7, num8);
			SortDataLoad();
			return Singleton<LockerFunctionsManager>.Instance.m_LockerScroll;
		case 6:
			mSlot = new UI_Locker_GolfSlot(mParentControl, TextureMgr.AlignOPT.CENTER_TOP, num, num2, num3, num4);
			GolfShopActionMgr.Instance.mSelectLockerTap = TapIndex.ETC;
			Singleton<OutGameEntityManager>.Instance.ShowClub();
			Singleton<LockerFunctionsManager>.Instance.m_LockerScroll = new UI_LockerETCScroll2(this, TextureMgr.AlignOPT.LEFT_TOP, num5, num6, num7, num8);
			SortDataLoad();
			return Singleton<LockerFunctionsManager>.Instance.m_LockerScroll;
		default:
			return null;
		}
	}

	public override void onDestroy()
	{
		// Resetting the mode makes the next panel open in the normal layout; the manager's border
		// reference is destroyed and cleared before the base teardown.
		Singleton<LockerFunctionsManager>.Instance.m_LOCKER_FUNCTIONS_MODE = eLOCKER_FUNCTIONS_MODE.NONE;
		if (Singleton<LockerFunctionsManager>.Instance.m_UI_LockerRightBorder != null)
		{
			Singleton<LockerFunctionsManager>.Instance.m_UI_LockerRightBorder.DestroyAll();
			Singleton<LockerFunctionsManager>.Instance.m_UI_LockerRightBorder = null;
		}
		base.onDestroy();
	}

	public void SortDataLoad()
	{
		if (Singleton<LockerFunctionsManager>.Instance.m_LockerScroll == null)
		{
			return;
		}
		// Without saved data, the defaults come from the sorting menu info of the tab chosen in
		// FactoryScrollMenu.
		LockerSortingData lockerSortingData = Singleton<SaveManager>.Instance.LoadLockerSort();
		if (lockerSortingData == null)
		{
			lockerSortingData = new LockerSortingData();
			SortingMenuInfo sortingMenuInfoIndex = Singleton<LockerFunctionsManager>.Instance.GetSortingMenuInfoIndex(GolfShopActionMgr.Instance.mSelectLockerTap);
			lockerSortingData.mSortOption = sortingMenuInfoIndex.m_SortOption;
			lockerSortingData.mSortType = sortingMenuInfoIndex.m_SortType;
		}
		// The sort method is found by name on the scroll's runtime type: sort type X calls a
		// public SORT_X method with the option as its only argument. Every scroll type needs one
		// for each sort type, or GetMethod returns null and the call throws.
		Singleton<LockerFunctionsManager>.Instance.m_LockerScroll.GetType().GetMethod("SORT_" + lockerSortingData.mSortType.ToString()).Invoke(Singleton<LockerFunctionsManager>.Instance.m_LockerScroll, new object[1] { lockerSortingData.mSortOption });
		// An option other than ASC or DSC leaves the direction text empty.
		string text = string.Empty;
		if (lockerSortingData.mSortOption == eSortOption.ASC)
		{
			text = Singleton<LocalizedMgr>.Instance.GetLocalText("Item_Sort_ASC");
		}
		else if (lockerSortingData.mSortOption == eSortOption.DSC)
		{
			text = Singleton<LocalizedMgr>.Instance.GetLocalText("Item_Sort_DSC");
		}
		string sortingNameKey = Singleton<LockerFunctionsManager>.Instance.GetSortingNameKey(lockerSortingData.mSortType, lockerSortingData.mSortOption);
		// The label joins the localized sort name and the direction text with a space and is
		// stored in LockerFunctionsManager.m_strButtonName.
		string mstrButtonName = $"{Singleton<LocalizedMgr>.Instance.GetLocalText(sortingNameKey)} {text}";
		Singleton<LockerFunctionsManager>.Instance.m_strButtonName = mstrButtonName;
	}
}
