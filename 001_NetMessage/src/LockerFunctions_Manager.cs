/*
 * Keeps the locker screen's shared state: the inventory slots checked for selling, their lock
 * states and pending lock changes, and sort menu entries read from an XML table. The constructor
 * loads the sort entries. The sorting panel builds one button per entry of the selected tab, and
 * each button binds by name to one of its own methods, which calls the matching SORT_ method on
 * whichever locker scroll was set. The sell-at-once button toggles the mode held by the manager.
 * After a sale, RefreshRightUI(int) saves the inventory, stores the given GP, re-sorts the scroll
 * by the saved or default order and clears the checked and lock lists, while GetResultPrice sums
 * the resale value of the checked entries.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using System.Xml;

/// <summary>
/// Reached by the UI classes below through Singleton&lt;LockerFunctionsManager&gt;.Instance. Every
/// lookup in the checked, locking and sending lists matches on both the inventory index and the
/// item type, so the same index under two item types is two separate entries.
/// </summary>
public class LockerFunctionsManager : Singleton<LockerFunctionsManager>
{
    #region 변수들
    // 락커 버튼 체크용
    public int m_nLockerButtonCount = 0;

    // 체크용
    public List<InventoryCheckingInfo> m_ListCheckingItemInventoryInfo = new List<InventoryCheckingInfo>();

    // 락 정보
    public List<InventoryLockingInfo> m_ListLockingItemInventoryInfo = new List<InventoryLockingInfo>();

    // 보내는 데이터리스트
    public List<InventoryLockingInfo> m_ListSendingItemInventoryInfo = new List<InventoryLockingInfo>();

    // 락커 스크롤
    public UI_LockerScroll m_LockerScroll = null;

    // 현재 락커 펑션 모드
    public eLOCKER_FUNCTIONS_MODE m_LOCKER_FUNCTIONS_MODE = eLOCKER_FUNCTIONS_MODE.NONE;

    // 락커 버튼 이름
    public string m_strButtonName = string.Empty;

    // ItemSortScript 정보
    public List<SortingMenuInfo> m_ListSortingMenuInfo = new List<SortingMenuInfo>();

    // 락커 왼쪽 보더
    public UI_LockerLeftBorder m_UI_LockerLeftBorder = null;

    // 락커 오른쪽 보더
    public UI_LockerRightBorder2 m_UI_LockerRightBorder = null;
    #endregion

    #region 생성자
    /// <summary>
    ///  생성자
    /// </summary>
    public LockerFunctionsManager()
    {
        // The sort button label starts as this localized default text; a sort button's ClickAction
        // later overwrites it with that button's own text.
        m_strButtonName = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2066"); // 정렬
        // Parsing in the constructor makes the sort entries available as soon as the singleton is
        // first reached; Parse appends without clearing, so a second call would add every entry
        // again.
        Parse("GAMEDATA/ItemSortScript");
    }
    #endregion

    #region 파싱
    /// <summary>
    /// 파싱.
    /// </summary>
    /// <param name="aXmlPath"></param>
    public void Parse(string aXmlPath)
    {
        XMLDoc lXMLDoc = new XMLDoc(aXmlPath);
        // Only ItemSortInfo elements directly under /db/ItemSort_Set are read; each becomes one
        // SortingMenuInfo.
        XmlNodeList lXmlNodeList = lXMLDoc.SelectNodes("/db/ItemSort_Set/ItemSortInfo");
        foreach (XmlNode i in lXmlNodeList)
        {
            // Non-element nodes such as comments are skipped rather than read.
            XmlElement lXmlElement = i as XmlElement;
            if (lXmlElement == null)
                continue;

            SortingMenuInfo lSortingMenuInfo = new SortingMenuInfo();

            // Attribute text is uppercased before conversion, so a TapIndex of "fashion" is passed
            // on as "FASHION".
            gs.XMLUtil.StringToEnum(lXmlElement.GetAttribute("TapIndex").ToUpper(), ref lSortingMenuInfo.m_TapIndex);
            // A missing or non-numeric SortIndex leaves 0 through TryParse; such an entry is drawn
            // at the panel origin and can still become the tab's default if no entry of that tab
            // has a higher index.
            int.TryParse(lXmlElement.GetAttribute("SortIndex"), out lSortingMenuInfo.m_nSortIndex);
            gs.XMLUtil.StringToEnum(lXmlElement.GetAttribute("SortType").ToUpper(), ref lSortingMenuInfo.m_SortType);
            // Kept as a raw localization key; OpenUI translates it and GetSortingNameKey returns
            // it untranslated.
            lSortingMenuInfo.m_SortTypeNameKey = lXmlElement.GetAttribute("SortType_KEY");
            gs.XMLUtil.StringToEnum(lXmlElement.GetAttribute("SortOption").ToUpper(), ref lSortingMenuInfo.m_SortOption);

            // Entries keep file order, which decides ties: GetSortingMenuInfoIndex and
            // GetSortingNameKey both return the first matching entry.
            m_ListSortingMenuInfo.Add(lSortingMenuInfo);
        }
    }
    #endregion

    #region 체킹
    /// <summary>
    /// Appends without checking for an existing entry, so a pair checked twice is stored twice and
    /// is priced twice by GetResultPrice.
    /// </summary>
    public void CheckInventoryIndex(short aInventoryIndex, NetMessage.eITEM_TYPE aITEM_TYPE)
    {
        Singleton<LogManager>.Instance.LogWarning("##### CheckInventoryIndex : " + aInventoryIndex + "#####" + aITEM_TYPE.ToString());
        InventoryCheckingInfo lInventoryInfo = new InventoryCheckingInfo();
        lInventoryInfo.m_nInventoryIndex = aInventoryIndex;
        lInventoryInfo.m_eItemType = aITEM_TYPE;
        m_ListCheckingItemInventoryInfo.Add(lInventoryInfo);
    }

    /// <summary>
    /// Matching uses both the index and the item type; the warning log records every call, whether
    /// or not anything matched.
    /// </summary>
    public void UnCheckInventoryIndex(short aInventoryIndex, NetMessage.eITEM_TYPE aITEM_TYPE)
    {
        Singleton<LogManager>.Instance.LogWarning("##### UnCheckInventoryIndex : " + aInventoryIndex + "#####" + aITEM_TYPE.ToString());
        for (int lCount = 0; lCount < m_ListCheckingItemInventoryInfo.Count; lCount++)
        {
            if (m_ListCheckingItemInventoryInfo[lCount].m_nInventoryIndex == aInventoryIndex &&
                m_ListCheckingItemInventoryInfo[lCount].m_eItemType == aITEM_TYPE)
            {
                InventoryCheckingInfo lTempInventoryLockingInfo = m_ListCheckingItemInventoryInfo[lCount];
                m_ListCheckingItemInventoryInfo.Remove(lTempInventoryLockingInfo);
            }
        }
    }

    /// <summary>
    /// Linear scan of the checked list; it returns true at the first entry matching both values.
    /// </summary>
    public bool IsCheckedInventoryIndex(short aInventoryIndex, NetMessage.eITEM_TYPE aITEM_TYPE)
    {
        for (int lCount = 0; lCount < m_ListCheckingItemInventoryInfo.Count; lCount++)
        {
            if (m_ListCheckingItemInventoryInfo[lCount].m_nInventoryIndex == aInventoryIndex &&
                m_ListCheckingItemInventoryInfo[lCount].m_eItemType == aITEM_TYPE)
                return true;
        }
        return false;
    }

    /// <summary>
    /// Returns the tab's default sort entry, the one with the highest SortIndex. Example: FASHION
    /// entries with SortIndex 1, 3 and 2 give 3 in the first pass, and the second pass returns the
    /// entry holding 3; on a tie the earliest in file order wins. A tab with no entries, or only
    /// negative indices, gets null.
    /// </summary>
    public SortingMenuInfo GetSortingMenuInfoIndex(UI_ShopRightBorderBase.TapIndex aTapIndex)
    {
        int lHighestIndex = 0;
        for (int lCount = 0; lCount < m_ListSortingMenuInfo.Count; lCount++)
        {
            if (m_ListSortingMenuInfo[lCount].m_TapIndex == aTapIndex &&
                m_ListSortingMenuInfo[lCount].m_nSortIndex > lHighestIndex)
                lHighestIndex = m_ListSortingMenuInfo[lCount].m_nSortIndex;
        }

        for (int lCount = 0; lCount < m_ListSortingMenuInfo.Count; lCount++)
        {
            if (m_ListSortingMenuInfo[lCount].m_TapIndex == aTapIndex &&
                m_ListSortingMenuInfo[lCount].m_nSortIndex == lHighestIndex)
                return m_ListSortingMenuInfo[lCount];
        }
        return null;
    }
    #endregion

    #region 락
    /// <summary>
    /// Stores the pair's current lock state from the inventory; there is no duplicate check, and
    /// SetLockStateInventoryIndex updates every entry that matches.
    /// </summary>
    public void AddLockingInventoryIndex(short aInventoryIndex, NetMessage.eITEM_TYPE aITEM_TYPE, NetMessage.eITEM_LOCK aITEM_LOCK)
    {
        InventoryLockingInfo lInventoryInfo = new InventoryLockingInfo();
        lInventoryInfo.m_nInventoryIndex = aInventoryIndex;
        lInventoryInfo.m_eItemType = aITEM_TYPE;
        lInventoryInfo.m_eLockState = aITEM_LOCK;

        m_ListLockingItemInventoryInfo.Add(lInventoryInfo);
    }

    /// <summary>
    /// Updates the local copy and then records the change for sending; the sending list is updated
    /// even when no locking entry matched.
    /// </summary>
    public void SetLockStateInventoryIndex(short aInventoryIndex, NetMessage.eITEM_TYPE aITEM_TYPE, NetMessage.eITEM_LOCK aITEM_LOCK)
    {
        for (int lCount = 0; lCount < m_ListLockingItemInventoryInfo.Count; lCount++)
        {
            if (m_ListLockingItemInventoryInfo[lCount].m_nInventoryIndex == aInventoryIndex &&
                m_ListLockingItemInventoryInfo[lCount].m_eItemType == aITEM_TYPE)
                m_ListLockingItemInventoryInfo[lCount].m_eLockState = aITEM_LOCK;
        }

        SetSendingLockDataList(aInventoryIndex, aITEM_TYPE, aITEM_LOCK);
    }

    /// <summary>
    /// Adding through this method never makes a second entry for the same pair: a later call
    /// overwrites the state. Example: locking slot 5 and then unlocking it leaves one entry for
    /// slot 5 holding the unlock state.
    /// </summary>
    public void SetSendingLockDataList(short aInventoryIndex, NetMessage.eITEM_TYPE aITEM_TYPE, NetMessage.eITEM_LOCK aITEM_LOCK)
    {
        InventoryLockingInfo lInventoryInfo = m_ListSendingItemInventoryInfo.Find(lListSendingItemInventoryInfo => lListSendingItemInventoryInfo.m_eItemType == aITEM_TYPE && lListSendingItemInventoryInfo.m_nInventoryIndex == aInventoryIndex);
        if (lInventoryInfo == null)
        {
            lInventoryInfo = new InventoryLockingInfo();
            lInventoryInfo.m_eItemType = aITEM_TYPE;
            lInventoryInfo.m_eLockState = aITEM_LOCK;
            lInventoryInfo.m_nInventoryIndex = aInventoryIndex;
            m_ListSendingItemInventoryInfo.Add(lInventoryInfo);
        }
        else
        {
            lInventoryInfo.m_eItemType = aITEM_TYPE;
            lInventoryInfo.m_eLockState = aITEM_LOCK; 
            lInventoryInfo.m_nInventoryIndex = aInventoryIndex;
        }
    }    

    /// <summary>
    /// Clears only the two lock lists; the checked list is left as it is, while CheckingClear
    /// clears all three.
    /// </summary>
    public void ClearInventoryLockedSetting()
    {
        m_ListLockingItemInventoryInfo.Clear();
        m_ListSendingItemInventoryInfo.Clear();
    }

    /// <summary>
    /// Returns the first matching entry's state; with no match it falls through to the enum value
    /// 0.
    /// </summary>
    public NetMessage.eITEM_LOCK IsLockedInventoryIndex(short aInventoryIndex, NetMessage.eITEM_TYPE aITEM_TYPE)
    {
        for (int lCount = 0; lCount < m_ListLockingItemInventoryInfo.Count; lCount++)
        {
            if (m_ListLockingItemInventoryInfo[lCount].m_nInventoryIndex == aInventoryIndex &&
                m_ListLockingItemInventoryInfo[lCount].m_eItemType == aITEM_TYPE)
                return m_ListLockingItemInventoryInfo[lCount].m_eLockState;
        }

        // A literal 0 converts implicitly to any enum type, so no cast is needed here.
        return 0;
    }
    #endregion

    #region 정렬
    /// <summary>
    /// The tab is not compared, so when two tabs hold the same type and option, the key of the
    /// first one in file order is returned; no match yields an empty string.
    /// </summary>
    public string GetSortingNameKey(eSortType aSortType, eSortOption aSortOption)
    {
        for (int lCount = 0; lCount < m_ListSortingMenuInfo.Count; lCount++)
        {
            if (aSortType == m_ListSortingMenuInfo[lCount].m_SortType && aSortOption == m_ListSortingMenuInfo[lCount].m_SortOption)
            {
                return m_ListSortingMenuInfo[lCount].m_SortTypeNameKey;
            }
        }

        return string.Empty;
    }
    #endregion

    #region 판매되는 아이템을 체킹한 걸 불러옴
    /// <summary>
    /// Prices every checked entry at its item's resale price. Use items are multiplied by their
    /// stack count, and clubs, covers and golf bags add an enchant bonus looked up by rank and
    /// enchant level. Example: a club with resale 100 whose sell info gives mGP 50, plus a use item
    /// with resale 20 and count 5, totals 100 + 50 + 20 × 5 = 250.
    /// </summary>
    public int GetResultPrice()
    {
        int ltotalPrice = 0;
        short ltempInvenIndex;
        ItemBase ltempItemBase = null;
        InvenUseItem ltempUseItemBase = null;
        NetMessage.eITEM_TYPE ltempItemType;

        NetMessage.eITEM_RANK ltempItemRank = 0;
        // enchantLevel and ltempItemRank are not reset per entry; they are only read for
        // club, cover and golf bag entries, each of which sets both first.
        int enchantLevel = 1;

        for (int lCount = 0; lCount < m_ListCheckingItemInventoryInfo.Count; lCount++)
        {
            ltempItemType = m_ListCheckingItemInventoryInfo[lCount].m_eItemType;
            ltempInvenIndex = m_ListCheckingItemInventoryInfo[lCount].m_nInventoryIndex;

            // Reset for each entry, so an item type with no case below leaves it null and adds
            // nothing to the total.
            InvenItemBase ltempInvenItemBase = null;
            ltempUseItemBase = null;

            switch (ltempItemType)
            {
                case NetMessage.eITEM_TYPE.PART_CLUB:
                    {
                        InvenClubItem item = Singleton<InvenManager>.Instance.GetClubItem(ltempInvenIndex);
                        ltempInvenItemBase = item;

                        ltempItemRank = (NetMessage.eITEM_RANK)item.m_Inven.itemRank;
                        enchantLevel = item.m_Inven.enchantInfo.enchantLevel;
                    }
                    break;
                case NetMessage.eITEM_TYPE.PART_COVER:
                    {
                        InvenCoverItem item = Singleton<InvenManager>.Instance.GetCoverItem(ltempInvenIndex);
                        ltempInvenItemBase = item;

                        ltempItemRank = (NetMessage.eITEM_RANK)item.m_Inven.itemRank;
                        enchantLevel = item.m_Inven.enchantInfo.enchantLevel;
                    }
                    break;
                case NetMessage.eITEM_TYPE.PART_GOLFBAG:
                    {
                        InvenGolfBagItem item = Singleton<InvenManager>.Instance.GetGolfBagItem(ltempInvenIndex);
                        ltempInvenItemBase = item;

                        ltempItemRank = (NetMessage.eITEM_RANK)item.m_Inven.itemRank;
                        enchantLevel = item.m_Inven.enchantInfo.enchantLevel;
                    }
                    break;
                case NetMessage.eITEM_TYPE.PART_USE:
                    {
                        ltempUseItemBase = Singleton<InvenManager>.Instance.GetUseItem(ltempInvenIndex);

                        ltempInvenItemBase = (InvenUseItem)Singleton<InvenManager>.Instance.GetUseItem(ltempInvenIndex);
                    }
                    break;
                case NetMessage.eITEM_TYPE.PART_ETC:
                    {
                        InvenEtcItem item = Singleton<InvenManager>.Instance.GetEtcItem(ltempInvenIndex);
                        ltempInvenItemBase = item;
                    }
                    break;
            }

            if (ltempInvenItemBase != null)
            {
                // The inventory entry's m_iItemID selects the item definition that carries
                // m_iReSellPrice; if no definition is found, the entry adds nothing.
                ltempItemBase = Singleton<ItemManager>.Instance.GetItem(ltempInvenItemBase.m_iItemID);
                if (ltempItemBase != null)
                {
                    // ltempUseItemBase is reset for each entry and only set in the PART_USE
                    // case, so only a use item entry is priced by its own count.
                    if (ltempUseItemBase != null)
                        ltotalPrice += ltempItemBase.m_iReSellPrice * ltempUseItemBase.m_Inven.itemCount;
                    else
                    {
                        // A non-use entry is counted once, whatever its stack count.
                        ltotalPrice += ltempItemBase.m_iReSellPrice;

                        if (ltempItemType == NetMessage.eITEM_TYPE.PART_CLUB ||
                            ltempItemType == NetMessage.eITEM_TYPE.PART_COVER ||
                            ltempItemType == NetMessage.eITEM_TYPE.PART_GOLFBAG)
                        {
                            // The bonus depends on the rank and enchant level read in the switch
                            // above; a null result adds no bonus, and only the base resale price
                            // stays.
                            EnchantItemResellInfo info2 = Singleton<EnchantInfoManager>.Instance.GetSellInfo(ltempItemRank, enchantLevel);

                            if (info2 != null)
                                ltotalPrice += info2.mGP;
                        }
                    }
                }
            }
        }
        return ltotalPrice;
    }
    #endregion

    #region "판매"가 완료된 이후에 CheckingClear를 함
    //"판매"가 완료된 이후에 CheckingClear를 함
    public void CheckingClear()
    {
        // Clearing the checked list and then both lock lists resets every selection made for a
        // sale.
        m_ListCheckingItemInventoryInfo.Clear();
        ClearInventoryLockedSetting();
    }

    #region "판매"가 끝난 이후에 Scroll을 초기화 시켜줌.
    //"판매"가 끝난 이후에 Scroll을 초기화 시켜줌.
    public void RefreshRightUI(int aGP)
    {
        // The steps run in this order: save the inventory, store GP, clear the selection and
        // refresh ScrollY, maybe close the left border, re-sort the locker scroll, reset both
        // borders, and finally clear the checked and lock lists.
        Singleton<InvenManager>.Instance.Save();

        // The value passed in replaces gpMoney; it is not added to the old amount.
        Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney = aGP;

        if (GolfShopActionMgr.Instance.ScrollY != null)
        {
            // The current item and selected locker button are cleared before Refresh, so the
            // refreshed list starts with no selection.
            GolfShopActionMgr.Instance.Item = null;
            GolfShopActionMgr.Instance.SelectLockerItemBtn = null;
            GolfShopActionMgr.Instance.ScrollY.Refresh();
        }

        // The left border closes only when clubs plus golf bags total 0. Example: 0 clubs and 1
        // golf bag keep it open, and covers, use and ETC items never keep it open.
        if (GolfShopActionMgr.Instance.ScrollY != null &&
            ((Singleton<InvenManager>.Instance.GetClubItemCount() +
            Singleton<InvenManager>.Instance.GetGolfBagItemCount()) == 0) &&
            GolfShopActionMgr.Instance.LeftBoarder != null)
        {
            GolfShopActionMgr.Instance.LeftBoarder.CloseBoarder();
        }

        if (Singleton<LockerFunctionsManager>.Instance.m_LockerScroll != null)
        {
            // A saved sort choice takes priority; without one, the default entry of the selected
            // tab (highest SortIndex) supplies the type and option.
            LockerSortingData lLockerSortingData = Singleton<SaveManager>.Instance.LoadLockerSort();
            if (lLockerSortingData == null)
            {
                lLockerSortingData = new LockerSortingData();
                SortingMenuInfo lSortingMenuInfo = Singleton<LockerFunctionsManager>.Instance.GetSortingMenuInfoIndex(GolfShopActionMgr.Instance.mSelectLockerTap);
                // Option & Type 의 디폴트 정렬 세팅
                lLockerSortingData.mSortOption = lSortingMenuInfo.m_SortOption;
                lLockerSortingData.mSortType = lSortingMenuInfo.m_SortType;
            }
            // The scroll method is found by name at run time: sort type ITEM_GRADE resolves to
            // SORT_ITEM_GRADE, which is called with the option as its only argument. An eSortType
            // value and the scroll's SORT_ methods have to be renamed together, since nothing
            // checks the name at compile time.
            MethodInfo lMethodInfo = Singleton<LockerFunctionsManager>.Instance.m_LockerScroll.GetType().GetMethod("SORT_" + lLockerSortingData.mSortType.ToString());
            lMethodInfo.Invoke(Singleton<LockerFunctionsManager>.Instance.m_LockerScroll, new object[] { lLockerSortingData.mSortOption });
        }

        if (Singleton<LockerFunctionsManager>.Instance != null)
        {
            if (Singleton<LockerFunctionsManager>.Instance.m_UI_LockerLeftBorder != null)
            {
                Singleton<LockerFunctionsManager>.Instance.m_UI_LockerLeftBorder.ResetUI();
            }
            if (Singleton<LockerFunctionsManager>.Instance.m_UI_LockerRightBorder != null)
            {
                Singleton<LockerFunctionsManager>.Instance.m_UI_LockerRightBorder.ResetUI();
            }
        }

        CheckingClear();
        ClearInventoryLockedSetting();
    }
    #endregion

    #region "정렬"이 완료된 이후에 정렬만 다시 수행
    //"판매"와 다르게 정렬만 수행
    public void RefreshRightUI()
    {
        // Sort-only refresh: unlike the overload above, it does not save, change GP, refresh
        // ScrollY or reset the right border, and it leaves the checked and lock lists as they are.
        if (Singleton<LockerFunctionsManager>.Instance.m_LockerScroll != null)
        {
            LockerSortingData lLockerSortingData = Singleton<SaveManager>.Instance.LoadLockerSort();
            if (lLockerSortingData == null)
            {
                lLockerSortingData = new LockerSortingData();
                SortingMenuInfo lSortingMenuInfo = Singleton<LockerFunctionsManager>.Instance.GetSortingMenuInfoIndex(GolfShopActionMgr.Instance.mSelectLockerTap);
                // Option & Type 의 디폴트 정렬 세팅
                lLockerSortingData.mSortOption = lSortingMenuInfo.m_SortOption;
                lLockerSortingData.mSortType = lSortingMenuInfo.m_SortType;
            }
            MethodInfo lMethodInfo = Singleton<LockerFunctionsManager>.Instance.m_LockerScroll.GetType().GetMethod("SORT_" + lLockerSortingData.mSortType.ToString());
            lMethodInfo.Invoke(Singleton<LockerFunctionsManager>.Instance.m_LockerScroll, new object[] { lLockerSortingData.mSortOption });
        }

        if (Singleton<LockerFunctionsManager>.Instance != null)
        {
            if (Singleton<LockerFunctionsManager>.Instance.m_UI_LockerLeftBorder != null)
            {
                Singleton<LockerFunctionsManager>.Instance.m_UI_LockerLeftBorder.ResetUI();
            }
        }
    }
    #endregion

    #endregion

    #region 레전드 등급 이상이 포함되어있는지 체크한다
    /// <summary>
    /// 레전드 등급 이상이 포함되어있는지 체크한다
    /// </summary>
    /// <returns></returns>
    public bool IsContainLegendOverGrade()
    {
        // Returns true at the first checked club, golf bag or cover whose itemRank is at or above
        // LEGEND_RANK's numeric value. Entries with index -1 are skipped, and use and ETC items
        // never count. Example: a checked cover at LEGEND_RANK returns true even if every club
        // below that rank was checked before it.
        for (int lCount = 0; lCount < m_ListCheckingItemInventoryInfo.Count; lCount++)
        {
            if (m_ListCheckingItemInventoryInfo[lCount].m_nInventoryIndex != -1)
            {
                if (m_ListCheckingItemInventoryInfo[lCount].m_eItemType == NetMessage.eITEM_TYPE.PART_CLUB)
                {
                    InvenClubItem ltempInvenClub = Singleton<InvenManager>.Instance.GetClubItem(m_ListCheckingItemInventoryInfo[lCount].m_nInventoryIndex);
                    if (ltempInvenClub.m_Inven.itemRank >= (int)NetMessage.eITEM_RANK.LEGEND_RANK)
                        return true;
                }
                else if (m_ListCheckingItemInventoryInfo[lCount].m_eItemType == NetMessage.eITEM_TYPE.PART_GOLFBAG)
                {
                    InvenGolfBagItem ltempInvenGolfBag = Singleton<InvenManager>.Instance.GetGolfBagItem(m_ListCheckingItemInventoryInfo[lCount].m_nInventoryIndex);
                    if (ltempInvenGolfBag.m_Inven.itemRank >= (int)NetMessage.eITEM_RANK.LEGEND_RANK)
                        return true;
                }
                else if (m_ListCheckingItemInventoryInfo[lCount].m_eItemType == NetMessage.eITEM_TYPE.PART_COVER)
                {
                    InvenCoverItem ltempInvenCover = Singleton<InvenManager>.Instance.GetCoverItem(m_ListCheckingItemInventoryInfo[lCount].m_nInventoryIndex);
                    if (ltempInvenCover.m_Inven.itemRank >= (int)NetMessage.eITEM_RANK.LEGEND_RANK)
                        return true;
                }
            }
        }

        return false;
    }
    #endregion
}
#region UI_SortingPanel
/// <summary>
/// The constructor sets the static Instance, so sort buttons and the sell-at-once button always act
/// on the most recently created panel.
/// </summary>
public class UI_SortingPanel : GuiControl
{
    public static UI_SortingPanel Instance = null;

    #region 변수들
    private List<UI_SortingButton> m_ListUI_SortingButton = new List<UI_SortingButton>();
    #endregion

    #region 열리고 닫히는 여부
    public bool m_bOpenPanel = false;
    #endregion

    #region Public 변수들
    public GuiControl m_Parent = null;
    public float m_fX = 0;
    public float m_fY = 0;
    #endregion

    #region 생성자
    /// <summary>
    /// Only stores the parent and origin; the buttons are created later, in OpenUI.
    /// </summary>
    public UI_SortingPanel(GuiControl aParent, float aX, float aY)
    {
        Instance = this;
        m_Parent = aParent;
        m_fX = aX;
        m_fY = aY;
    }
    #endregion

    #region 정렬판넬 오픈
    /// <summary>
    /// 정렬판넬 오픈
    /// </summary>
    public void OpenUI()
    {
        // Creates one button for each sort entry of the selected tab, placed 40 units apart by
        // SortIndex. Example: with m_fY 100, an entry with SortIndex 2 goes to y = 100 + 2 × 40 =
        // 180. m_bOpenPanel becomes true only if at least one button is created.
        int lheight = 0;

        for (int i=0; i< Singleton<LockerFunctionsManager>.Instance.m_ListSortingMenuInfo.Count; i++)
        {
            lheight = Singleton<LockerFunctionsManager>.Instance.m_ListSortingMenuInfo[i].m_nSortIndex;
            if (Singleton<LockerFunctionsManager>.Instance.m_ListSortingMenuInfo[i].m_TapIndex == GolfShopActionMgr.Instance.mSelectLockerTap)
            {
                string mSortName = string.Empty;

                if (Singleton<LockerFunctionsManager>.Instance.m_ListSortingMenuInfo[i].m_SortOption == eSortOption.ASC)
                {
                    mSortName = Singleton<LocalizedMgr>.Instance.GetLocalText("Item_Sort_ASC");
                }
                else if (Singleton<LockerFunctionsManager>.Instance.m_ListSortingMenuInfo[i].m_SortOption == eSortOption.DSC)
                {
                    mSortName = Singleton<LocalizedMgr>.Instance.GetLocalText("Item_Sort_DSC");
                }

                // The label is the localized sort type name followed by the ASC or DSC text; an
                // option that is neither leaves the second part empty.
                string mText = string.Format("{0} {1}", Singleton<LocalizedMgr>.Instance.GetLocalText(Singleton<LockerFunctionsManager>.Instance.m_ListSortingMenuInfo[i].m_SortTypeNameKey), mSortName);

                UI_SortingButton lUI_SortingButton = new UI_SortingButton(
                    m_Parent,
                    mText,
                    m_fX,
                    m_fY + (lheight * 40),
                    TextureMgr.AlignOPT.LEFT_BOT,
                    Singleton<LockerFunctionsManager>.Instance.m_ListSortingMenuInfo[i].m_SortOption,
                    Singleton<LockerFunctionsManager>.Instance.m_ListSortingMenuInfo[i].m_SortType);

                m_ListUI_SortingButton.Add(lUI_SortingButton);
                m_bOpenPanel = true;
            }
        }

    }
    #endregion

    #region 정렬판넬 클로즈
    /// <summary>
    /// 정렬판넬 클로즈
    /// </summary>
    public void CloseUI()
    {
        // Closing destroys the buttons, returns the mode to NONE, resets the left border and,
        // through CheckingClear, also drops every checked item and lock entry.
        m_bOpenPanel = false;
        for (int i = 0; i < m_ListUI_SortingButton.Count; i++)
        {
            m_ListUI_SortingButton[i].Destroy(false);
        }

        Singleton<LockerFunctionsManager>.Instance.m_LOCKER_FUNCTIONS_MODE = eLOCKER_FUNCTIONS_MODE.NONE;

        if (Singleton<LockerFunctionsManager>.Instance.m_UI_LockerLeftBorder != null)
        {
            Singleton<LockerFunctionsManager>.Instance.m_UI_LockerLeftBorder.ResetUI();
        }

        Singleton<LockerFunctionsManager>.Instance.CheckingClear();
    }
    #endregion
}
#endregion

#region UI_SortingButton
/// <summary>
/// Each button carries one sort type and option. The type name is bound to one of the button's own
/// parameterless methods below, and that method forwards the option to the locker scroll captured
/// at construction.
/// </summary>
public class UI_SortingButton : Gui2ImgTextBtn
{
    private UI_LockerClubScroll2 m_LockerClubScroll = null;
    private UI_LockerFashionScroll2 m_LockerFashionScrol = null;
    private UI_LockerUseScroll2 m_LockerUseScroll = null;
    private UI_LockerETCScroll2 m_LockerETCScroll = null;

    private eSortType m_SortType;
    private eSortOption m_SortOption;

    #region 변수들
    public delegate void MethodSorter();
    public MethodSorter m_MethodSorter = null;

    private string mName = string.Empty;
    #endregion

    public UI_SortingButton(GuiControl parent, string aStr, float aX, float aY, TextureMgr.AlignOPT aALign, eSortOption aSortOption, eSortType aSortType)
            : base(parent, "ios_inven_top_line_on_bg", "ios_inven_top_line_on_bg", aStr, "font20", Color.white, aALign, aX, aY, ConstEHeader.EHTYPE.PHI_EH_BEHAVIOR_UI)
    {
        m_SortType = aSortType;
        m_SortOption = aSortOption;
        mName = aStr;

        try
        {
            // Binds by method name: a sort type of ITEM_COUNT binds this.ITEM_COUNT(). A name with
            // no matching parameterless void instance method makes CreateDelegate throw, which the
            // catch handles.
            m_MethodSorter = (MethodSorter)Delegate.CreateDelegate(typeof(MethodSorter), this, m_SortType.ToString());
        }
        catch (Exception e)
        {
            Singleton<LogManager>.Instance.LogWarning(e.ToString());
            // The fallback only logs the sort type, the option and the captured exception; because
            // a delegate is set on both paths, ClickAction still updates the button name.
            m_MethodSorter = delegate()
            {
                Singleton<LogManager>.Instance.LogWarning("### SortType : " + m_SortType + "### SortOption : " + m_SortOption + e.ToString());
            };
        }

        // The scroll is read once here. Each sort method calls the first non-null cast in the
        // order club, fashion, use, ETC, and a later change to m_LockerScroll is not seen by this
        // button.
        m_LockerClubScroll = Singleton<LockerFunctionsManager>.Instance.m_LockerScroll as UI_LockerClubScroll2;
        m_LockerFashionScrol = Singleton<LockerFunctionsManager>.Instance.m_LockerScroll as UI_LockerFashionScroll2;
        m_LockerUseScroll = Singleton<LockerFunctionsManager>.Instance.m_LockerScroll as UI_LockerUseScroll2;
        m_LockerETCScroll = Singleton<LockerFunctionsManager>.Instance.m_LockerScroll as UI_LockerETCScroll2;
    }

    /// <summary>
    /// Sorts first and stores this button's text as the label, then closes the panel, which
    /// destroys the buttons, sets the mode to NONE and clears the checked and lock lists.
    /// </summary>
    public override void ClickAction()
    {
        #region MethodInvoke
        if(m_MethodSorter != null)
        {
            m_MethodSorter();
            Singleton<LockerFunctionsManager>.Instance.m_strButtonName = mName;  
        }
        #endregion

        UI_SortingPanel.Instance.CloseUI();

        base.ClickAction();
    }

    #region 멤버함수
    /// <summary>
    /// Bound when the sort type is ITEM_GRADE. The method name has to match the eSortType name
    /// exactly, because CreateDelegate looks it up as a string.
    /// </summary>
    public void ITEM_GRADE()
    {
        Singleton<LogManager>.Instance.LogWarning("ITEM_GRADE");
        if (m_LockerClubScroll != null)
        {
            m_LockerClubScroll.SORT_ITEM_GRADE(m_SortOption);
        }
        else if (m_LockerFashionScrol != null)
        {
            m_LockerFashionScrol.SORT_ITEM_GRADE(m_SortOption);
        }
        else if (m_LockerUseScroll != null)
        {
            m_LockerUseScroll.SORT_ITEM_GRADE(m_SortOption);
        }
        else if(m_LockerETCScroll != null)
        {
            m_LockerETCScroll.SORT_ITEM_GRADE(m_SortOption);
        }
    }

    /// <summary>
    /// Bound for ENCHANT_LEVEL, with the same scroll dispatch order as ITEM_GRADE.
    /// </summary>
    public void ENCHANT_LEVEL()
    {
        Singleton<LogManager>.Instance.LogWarning("ENCHANT_LEVEL");
        if (m_LockerClubScroll != null)
        {
            m_LockerClubScroll.SORT_ENCHANT_LEVEL(m_SortOption);
        }
        else if (m_LockerFashionScrol != null)
        {
            m_LockerFashionScrol.SORT_ENCHANT_LEVEL(m_SortOption);
        }
        else if (m_LockerUseScroll != null)
        {
            m_LockerUseScroll.SORT_ENCHANT_LEVEL(m_SortOption);
        }
        else if(m_LockerETCScroll != null)
        {
            m_LockerETCScroll.SORT_ENCHANT_LEVEL(m_SortOption);
        }
    }

    /// <summary>
    /// Bound for OPTION_GRADE, with the same scroll dispatch order as ITEM_GRADE.
    /// </summary>
    public void OPTION_GRADE()
    {
        Singleton<LogManager>.Instance.LogWarning("OPTION_GRADE");
        if (m_LockerClubScroll != null)
        {
            m_LockerClubScroll.SORT_OPTION_GRADE(m_SortOption);
        }
        else if (m_LockerFashionScrol != null)
        {
            m_LockerFashionScrol.SORT_OPTION_GRADE(m_SortOption);
        }
        else if (m_LockerUseScroll != null)
        {
            m_LockerUseScroll.SORT_OPTION_GRADE(m_SortOption);
        }
        else if(m_LockerETCScroll != null)
        {
            m_LockerETCScroll.SORT_OPTION_GRADE(m_SortOption);
        }
    }

    /// <summary>
    /// Bound for ITEM_SKILLPOINT, with the same scroll dispatch order as ITEM_GRADE.
    /// </summary>
    public void ITEM_SKILLPOINT()
    {
        Singleton<LogManager>.Instance.LogWarning("ITEM_SKILLPOINT");
        if (m_LockerClubScroll != null)
        {
            m_LockerClubScroll.SORT_ITEM_SKILLPOINT(m_SortOption);
        }
        else if (m_LockerFashionScrol != null)
        {
            m_LockerFashionScrol.SORT_ITEM_SKILLPOINT(m_SortOption);
        }
        else if (m_LockerUseScroll != null)
        {
            m_LockerUseScroll.SORT_ITEM_SKILLPOINT(m_SortOption);
        }
        else if(m_LockerETCScroll != null)
        {
            m_LockerETCScroll.SORT_ITEM_SKILLPOINT(m_SortOption);
        }
    }

    /// <summary>
    /// Bound for ITEM_COUNT, with the same scroll dispatch order as ITEM_GRADE.
    /// </summary>
    public void ITEM_COUNT()
    {
        Singleton<LogManager>.Instance.LogWarning("ITEM_COUNT");
        if (m_LockerClubScroll != null)
        {
            m_LockerClubScroll.SORT_ITEM_COUNT(m_SortOption);
        }
        else if (m_LockerFashionScrol != null)
        {
            m_LockerFashionScrol.SORT_ITEM_COUNT(m_SortOption);
        }
        else if (m_LockerUseScroll != null)
        {
            m_LockerUseScroll.SORT_ITEM_COUNT(m_SortOption);
        }
        else if(m_LockerETCScroll != null)
        {
            m_LockerETCScroll.SORT_ITEM_COUNT(m_SortOption);
        }
    }

    /// <summary>
    /// Bound for ITEM_MAX_STAT, with the same scroll dispatch order as ITEM_GRADE.
    /// </summary>
    public void ITEM_MAX_STAT()
    {
        Singleton<LogManager>.Instance.LogWarning("ITEM_MAX_STAT");
        if (m_LockerClubScroll != null)
        {
            m_LockerClubScroll.SORT_ITEM_MAX_STAT(m_SortOption);
        }
        else if (m_LockerFashionScrol != null)
        {
            m_LockerFashionScrol.SORT_ITEM_MAX_STAT(m_SortOption);
        }
        else if (m_LockerUseScroll != null)
        {
            m_LockerUseScroll.SORT_ITEM_MAX_STAT(m_SortOption);
        }
        else if (m_LockerETCScroll != null)
        {
            m_LockerETCScroll.SORT_ITEM_MAX_STAT(m_SortOption);
        }
    }
    #endregion
}
#endregion

#region UI_LockerFunctionsSellingAtOnceButton
/// <summary>
/// Toggle for the sell-at-once mode. It shows the on texture while the manager's mode is
/// SELLING_AT_ONCE and is usable only outside the FASHION, USE and ETC tabs.
/// </summary>
public class UI_LockerFunctionsSellingAtOnceButton : Gui2ImgTextBtn
{
    private TexInfo mSelectedImage;
    private TexInfo mUnSelectedImage;

    public UI_LockerFunctionsSellingAtOnceButton(GuiControl parent, string aStr, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
            : base(parent, "ios_inven_top_sell", "ios_inven_top_sell_on", aStr, "font20", Color.white, alignOpt, marginx, marginy, ConstEHeader.EHTYPE.PHI_EH_BEHAVIOR_UI, 0.8f, false)
    {
        mPerfectCenter = true;

        mSelectedImage = TaiManager.Instance.GetInfo("ios_inven_top_sell_on");
        mUnSelectedImage = TaiManager.Instance.GetInfo("ios_inven_top_sell");
    }

    /// <summary>
    /// Recomputed on every Update, so a tab change takes effect on the next frame: disabled on
    /// FASHION, USE and ETC, enabled on any other tab.
    /// </summary>
    public override void Update(int timeElapsed)
    {
        if (GolfShopActionMgr.Instance.mSelectLockerTap == UI_ShopRightBorderBase.TapIndex.FASHION ||
            GolfShopActionMgr.Instance.mSelectLockerTap == UI_ShopRightBorderBase.TapIndex.USE ||
            GolfShopActionMgr.Instance.mSelectLockerTap == UI_ShopRightBorderBase.TapIndex.ETC)
        {
            Enable = false;
        }
        else
        {
            Enable = true;
        }

        base.Update(timeElapsed);
    }

    /// <summary>
    /// Draws nothing while disabled; any mode other than SELLING_AT_ONCE shows the off texture.
    /// </summary>
    public override void Draw(Material mat)
    {
        if (Enable)
        {
            if (Singleton<LockerFunctionsManager>.Instance.m_LOCKER_FUNCTIONS_MODE == eLOCKER_FUNCTIONS_MODE.SELLING_AT_ONCE)
            {
                TextureMgr.Instance.DrawInfo(mSelectedImage,
                    new Vector2(mRect.x, mRect.y), new Vector2(mImgScale, mImgScale),
                    new Color(1, 1, 1, mAlpha), TextureMgr.AlignOPT.LEFT_TOP);
            }
            else
            {
                TextureMgr.Instance.DrawInfo(mUnSelectedImage,
                    new Vector2(mRect.x, mRect.y), new Vector2(mImgScale, mImgScale),
                    new Color(1, 1, 1, mAlpha), TextureMgr.AlignOPT.LEFT_TOP);
            }
            this.DrawText();
        }
    }

    /// <summary>
    /// From NONE it enters SELLING_AT_ONCE. From any other mode it closes the sorting panel, which
    /// also clears the checked and lock lists, and returns to NONE. UI_SortingPanel.Instance is
    /// used without a null check, so a panel must already exist before this branch runs.
    /// </summary>
    public override void ClickAction()
    {
        if (Singleton<LockerFunctionsManager>.Instance.m_LOCKER_FUNCTIONS_MODE == eLOCKER_FUNCTIONS_MODE.NONE)
            Singleton<LockerFunctionsManager>.Instance.m_LOCKER_FUNCTIONS_MODE = eLOCKER_FUNCTIONS_MODE.SELLING_AT_ONCE;
        else
        {
            UI_SortingPanel.Instance.CloseUI();
            Singleton<LockerFunctionsManager>.Instance.m_LOCKER_FUNCTIONS_MODE = eLOCKER_FUNCTIONS_MODE.NONE;
        }

        // The right border is reset after every toggle, in both directions.
        if (Singleton<LockerFunctionsManager>.Instance.m_UI_LockerRightBorder != null)
            Singleton<LockerFunctionsManager>.Instance.m_UI_LockerRightBorder.ResetUI();

        base.ClickAction();
    }
}
#endregion
