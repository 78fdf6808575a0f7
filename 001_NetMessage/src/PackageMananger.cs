/*
 * Loads package-shop tables from an XML file into four lists, then filters them by the local
 * player's level, grade, server country and the current time to choose which package popups to
 * show. A round starts with PackageShopReq, which clears two answer flags and sends an in-app info
 * request and a package-limit request. PackageShopAns sets one flag per answer type. Once both the
 * LIMITED and ACCOUNT answers have arrived and no popup is current, it shows the stored banner,
 * refreshes the stored shop window, or falls back to ShowAutoPopup. ShowAutoPopup draws weighted
 * recommendations through GetRecommendPopup and OverlapCheck and pushes a popup for the first one
 * that survives. Popup timing is kept in PlayerPrefs as time strings, written by the Save methods
 * and read back by IsAutoPopupTime.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using UnityEngine;
using NetMessage;
using gs;

/// <summary>
/// Holds both the parsed tables and the state of one request round. The round state (answer flags,
/// shop window, notice flag and in-app flag) is overwritten by each PackageShopReq, while the
/// banner survives until it is shown.
/// </summary>
public class PackageMananger: Singleton<PackageMananger>
{
    /// <summary>
    /// Popup tracked by callers; this class only reads it. While it is non-null, PackageShopAns
    /// dispatches nothing new, and ShowBannerPopup records the day time only if this popup is
    /// visible.
    /// </summary>
    public PackageShopStepPopup curPopup;
    public PackageSet.ePackageType curType;
    public GoodsBase curShopGoodsBase;
    public UI_ShopRightBorderBase curShopRightBorder;

    /// <summary>
    /// Set when the LIMITED answer arrives. Paired with mAccountLimitCheck so that dispatch waits
    /// for both answers, whichever order they come in.
    /// </summary>
    private bool mLimitCheck = false;
    private bool mAccountLimitCheck = false;
    /// <summary>
    /// Shop window refreshed with ListCheck after both answers; null when the round was started
    /// without one.
    /// </summary>
    private PackageShop mPackageShop;
    /// <summary>
    /// When true, GetRecommendPopup skips the repeat-time and day gates and offers every
    /// recommendation that passes its type checks.
    /// </summary>
    protected bool mNoticeNewItem = false;
    /// <summary>
    /// One-shot banner. PackageShopAns shows it and then clears it, and it takes precedence over
    /// both the shop window and the auto popup.
    /// </summary>
    protected PackageSet mBannerPackageSet;
    /// <summary>
    /// Asks for the in-app store to open after the round when no package popup takes its place.
    /// </summary>
    protected bool mNextInappOpen;
    
    /// <summary>
    /// Filled in file order by Parse and never cleared in this class. A second Parse call appends
    /// duplicates, and duplicate shop entries would also double recommendation matches.
    /// </summary>
    private List<PackageSet> mPackageShopList = new List<PackageSet>();
    private List<PackageDetailSet> mPackageDetailList = new List<PackageDetailSet>();
    private List<RecommendSet> mRecommendList = new List<RecommendSet>();
    private List<PackageShopNewMarkSet> mNewMarkList = new List<PackageShopNewMarkSet>();

    public PackageMananger()
	{

	}

    /// <summary>
    /// Returns false if the file is missing or if any section throws. The sections are read in
    /// order and each fails on its own, so entries from earlier sections stay in their lists when a
    /// later section fails.
    /// </summary>
    public bool Parse(string strFile)
    {
        XMLDoc stFileParser = new XMLDoc(strFile, false);
        // A missing file returns before any list is touched.
        if (stFileParser.FileNotFount == true) return false;

        XmlNodeList nodeList;

        nodeList = stFileParser.SelectNodes("/db/Package_Set/Package_Info");

        try
        {
            // Each node becomes a PackageSet. The guide link and its control flag are copied from
            // attributes after construction.
            foreach (XmlNode node in nodeList)
            {
                PackageSet stInfo = new PackageSet(node);
                // A missing Chance_Guide_Link or Chance_Guide_Control attribute makes the
                // attribute indexer return null. The .Value access then throws into the catch,
                // which fails the whole parse.
                string strChanceGuideLink = ((XmlNode)node.Attributes["Chance_Guide_Link"]).Value;

                stInfo.mRateInfoLink = strChanceGuideLink;
                stInfo.mRateInfoLinkActive = XMLUtil.ParseBool(((XmlNode)node.Attributes["Chance_Guide_Control"]).Value);
                mPackageShopList.Add(stInfo);
            }
        }
        catch (System.Exception e)
        {
            Singleton<LogManager>.Instance.LogUnity("PackageShopScript Package_Set Parse Exception : " + e);
            return false;
        }

        // This section reuses the Package_Info element name under its own parent, so these nodes
        // go to mPackageDetailList and not to the shop list.
        nodeList = stFileParser.SelectNodes("/db/Package_Detail_Set/Package_Info");
        try
        {
            foreach (XmlNode node in nodeList)
            {
                PackageDetailSet stInfo = new PackageDetailSet(node);

                mPackageDetailList.Add(stInfo);
            }
        }
        catch (System.Exception e)
        {
            Singleton<LogManager>.Instance.LogUnity("PackageShopScript Package_Detail_Set Parse Exception : " + e);
            return false;
        }

        nodeList = stFileParser.SelectNodes("/db/Recommand_Set/Recommand_Info");
        try
        {
            foreach (XmlNode node in nodeList)
            {
                RecommendSet stInfo = new RecommendSet(node);
                mRecommendList.Add(stInfo);
            }
        }
        catch (System.Exception e)
        {
            Singleton<LogManager>.Instance.LogUnity("PackageShopScript Recommand_Set Parse Exception : " + e);
            return false;
        }

        nodeList = stFileParser.SelectNodes("/db/NewMark_Set/NewMark_Info");
        try
        {
            foreach (XmlNode node in nodeList)
            {
                PackageShopNewMarkSet stInfo = new PackageShopNewMarkSet(node);
                mNewMarkList.Add(stInfo);
            }
        }
        catch (System.Exception e)
        {
            Singleton<LogManager>.Instance.LogUnity("PackageShopScript NewMark_Set Parse Exception : " + e);
            return false;
        }

        return true;
    }

    /// <summary>
    /// Returns the mActive of the first entry whose category matches exactly. Later entries with
    /// the same category are never read, and an unknown category gives false.
    /// </summary>
    public bool GetNewMark(string category)
    {
        foreach (PackageShopNewMarkSet info in mNewMarkList)
        {
            if (info.mCategory == category) return info.mActive;
        }

        return false;
    }

    /// <summary>
    /// Filters the detail entries of one package index with the same player and time checks that
    /// GetPackageShopList uses, but without the country rules. Detail entries are added to a
    /// List&lt;PackageSet&gt;, so they are PackageSet subtypes and share its sort.
    /// </summary>
    public List<PackageSet> GetPackageDetailGroupList(int packageIndex)
    {
        List<PackageSet> tempList = new List<PackageSet>();
        foreach (PackageDetailSet info in mPackageDetailList)
        {
            if (info.mActive && info.mPackageIndex.Equals(packageIndex))
            {
                CHAR_INFO_ myPlayerInfo = RoomManager.Instance.MyPlayer.m_MyInfo;
                eCHAR_GRADE playerGrade = (eCHAR_GRADE)myPlayerInfo.grade;

                // Level and grade bounds are inclusive. With mLevelMin 10 and mLevelMax 20, levels
                // 10 and 20 pass and level 21 is skipped. Grades are compared as eCHAR_GRADE
                // values, so the bounds follow the enum's numeric order.
                if (myPlayerInfo.level < info.mLevelMin || myPlayerInfo.level > info.mLevelMax ||
                    playerGrade < (eCHAR_GRADE)info.mGradeMin || playerGrade > (eCHAR_GRADE)info.mGradeMax)
                    continue;

                // The time window is half-open: an entry with mSTime 09:00 and mETime 18:00 shows
                // from 09:00 up to, but not including, 18:00.
                if (TimeManager.Instance.GetCurrentTime() < info.mSTime || TimeManager.Instance.GetCurrentTime() >= info.mETime)
                    continue;

                tempList.Add(info);
            }
        }

        // Sorted ascending by mSort through PackageSort. List.Sort is not stable, so entries with
        // equal mSort may come back in any order.
        tempList.Sort(PackageSort);

        return tempList;
    }
    
    /// <summary>
    /// Same filters as GetPackageDetailGroupList without the package-index match, so it returns
    /// every active, eligible, in-window detail entry across all packages.
    /// </summary>
    public List<PackageSet> GetPackageDetailAllList()
    {
        List<PackageSet> tempList = new List<PackageSet>();
        foreach (PackageDetailSet info in mPackageDetailList)
        {
            if (info.mActive)
            {
                CHAR_INFO_ myPlayerInfo = RoomManager.Instance.MyPlayer.m_MyInfo;
                eCHAR_GRADE playerGrade = (eCHAR_GRADE)myPlayerInfo.grade;

                if (myPlayerInfo.level < info.mLevelMin || myPlayerInfo.level > info.mLevelMax ||
                    playerGrade < (eCHAR_GRADE)info.mGradeMin || playerGrade > (eCHAR_GRADE)info.mGradeMax)
                    continue;

                if (TimeManager.Instance.GetCurrentTime() < info.mSTime || TimeManager.Instance.GetCurrentTime() >= info.mETime)
                    continue;

                tempList.Add(info);
            }
        }

        tempList.Sort(PackageSort);

        return tempList;
    }

    /// <summary>
    /// Returns active shop entries that pass the country, player and time checks, sorted by mSort.
    /// The auto popup path in GetRecommendPopup reads mPackageShopList directly and does not apply
    /// these country rules.
    /// </summary>
    public List<PackageSet> GetPackageShopList()
    {
        List<PackageSet> tempList = new List<PackageSet>();
        foreach (PackageSet info in mPackageShopList)
        {
            // An entry whose mExceptCountry equals the server country is dropped. Otherwise an
            // mCountry of "NONE" or empty allows any country, and any other value must equal the
            // server country: with server country "A", mCountry "A" passes and "B" is dropped.
            // Both fields must be non-null, or Equals throws.
            if (info.mExceptCountry.Equals(ConnectMgr.Instance.m_strGameServerCountry)) continue;
            if (!info.mCountry.Equals("NONE") && !info.mCountry.Equals(string.Empty) &&
                !info.mCountry.Equals(ConnectMgr.Instance.m_strGameServerCountry)) continue;

            if (info.mActive)
            {
                CHAR_INFO_ myPlayerInfo = RoomManager.Instance.MyPlayer.m_MyInfo;
                eCHAR_GRADE playerGrade = (eCHAR_GRADE)myPlayerInfo.grade;

                if (myPlayerInfo.level < info.mLevelMin || myPlayerInfo.level > info.mLevelMax ||
                    playerGrade < (eCHAR_GRADE)info.mGradeMin || playerGrade > (eCHAR_GRADE)info.mGradeMax)
                    continue;

                if (TimeManager.Instance.GetCurrentTime() < info.mSTime || TimeManager.Instance.GetCurrentTime() >= info.mETime)
                    continue;

                tempList.Add(info);
            }
        }

        tempList.Sort(PackageSort);

        return tempList;
    }

    /// <summary>
    /// Orders ascending by mSort using comparisons instead of subtraction, so extreme values cannot
    /// overflow into the wrong sign.
    /// </summary>
    private int PackageSort(PackageSet x, PackageSet y)
    {
        if (x.mSort < y.mSort) return -1;
        if (x.mSort > y.mSort) return 1;

        return 0;
    }

    public bool NoticeNewItem
    {
        get
        {
            return mNoticeNewItem;
        }
    }

    /// <summary>
    /// PackageShopReq does not reset this, so a value set before or during a round is shown once
    /// both answers arrive.
    /// </summary>
    public PackageSet BannerPackageSet
    {
        get
        {
            return mBannerPackageSet;
        }

        set
        {
            mBannerPackageSet = value;
        }
    }

    public bool NextInappOpen
    {
        get
        {
            return mNextInappOpen;
        }

        set
        {
            mNextInappOpen = value;
        }
    }

    /// <summary>
    /// Starts a round. Resetting both flags makes the next dispatch wait for fresh LIMITED and
    /// ACCOUNT answers. This instance is registered as InAppManager's InappPackageManager before
    /// the two requests are sent.
    /// </summary>
    public void PackageShopReq(PackageShop packageShop = null, bool noticeNewItem = false, bool nextInappOpen = false)
    {
        mLimitCheck = false;
        mAccountLimitCheck = false;
        mPackageShop = packageShop;
        mNoticeNewItem = noticeNewItem;
        mNextInappOpen = nextInappOpen;

        Singleton<InAppManager>.Instance.InappPackageManager = this;

        // 인앱 정보 요청
        Singleton<CNetwork>.Instance.GAME_REQ_INAPP_DB_INFO(null);

        // 패키지샵 제한 요청
        Singleton<CNetwork>.Instance.GAME_REQ_PACKAGE_LIMIT_INFO();
    }

    /// <summary>
    /// Handles one answer. The ACCOUNT answer also unregisters this instance from InAppManager. Any
    /// other type sets neither flag and only runs the popup checks below.
    /// </summary>
    public void PackageShopAns(PackageSet.ePackageType type)
    {
        if (type == PackageSet.ePackageType.LIMITED)
        {
            mLimitCheck = true;
        }
        else if (type == PackageSet.ePackageType.ACCOUNT)
        {
            mAccountLimitCheck = true;
            Singleton<InAppManager>.Instance.InappPackageManager = null;
        }

        // With a popup already current, the round does not finish: the flags stay set, nothing new
        // is shown, and only the optional store opening runs, which is skipped while
        // InappBonusMgr's IconAction is true.
        if (curPopup != null)
        {
            if (mNextInappOpen && !Singleton<InappBonusMgr>.Instance.IconAction)
            {
                Singleton<InAppManager>.Instance.InAppOpen(Singleton<InAppManager>.Instance.eSelectCategory);
            }

            return;
        }

        // Both flags are reset before dispatch, so a repeated answer cannot dispatch a second
        // time. The order of preference is banner, then shop window refresh, then auto popup.
        if (mLimitCheck == true && mAccountLimitCheck == true)
        {
            mLimitCheck = false;
            mAccountLimitCheck = false;

            if (mBannerPackageSet != null)
            {
                ShowBannerPopup(mBannerPackageSet);
                // Cleared after showing, so the banner is used for one round only.
                mBannerPackageSet = null;
            }
            else if (mPackageShop != null)
            {
                mPackageShop.ListCheck();
            }
            else
            {
                ShowAutoPopup();
            }
        }
    }

    /// <summary>
    /// Pushes the popup matching the banner's type after checking that its goods or in-app data
    /// exist; if nothing qualifies, no popup is pushed. ACCOUNT and MEMBERSHIP have no branch here
    /// and show nothing.
    /// </summary>
    public void ShowBannerPopup(PackageSet bannerPackageSet)
    {
        if (bannerPackageSet.mType == PackageSet.ePackageType.LIMITED)
        {
            GoodsBase goodsBase = Singleton<GoodsManager>.Instance.GetGoods(bannerPackageSet.mShopID);
            List<PackageExpansionData> tempListPackageExpansion = Singleton<PackageExpansionManager>.Instance.GetListLimitedPackageExpansion();

            string strImageName = string.Empty;
            string strDescText = string.Empty;
            bool bExist = false;

            // For LIMITED, scans expansion entries with the banner's mLimitID at a LIMIT or
            // LIMITSHOP position. A real-money entry needs the store's billing type and in-app
            // data, while any other money type needs goods from GoodsManager. Entries hidden by
            // IsConditionHide are passed over, and the first usable entry pushes the limit popup
            // and ends the scan.
            for (int i = 0; i < Singleton<PackageExpansionManager>.Instance.GetListLimitedPackageExpansion().Count; i++)
            {
                if (tempListPackageExpansion[i] != null && tempListPackageExpansion[i].m_nLimitID.Equals(bannerPackageSet.mLimitID))
                {
                    if (tempListPackageExpansion[i].m_eShopPosition == eShopPosition.LIMIT ||
                        tempListPackageExpansion[i].m_eShopPosition == eShopPosition.LIMITSHOP)
                    {
                        if (tempListPackageExpansion[i].m_eMoneyType == eMoneyType.REAL_MONEY &&
                            Singleton<InAppManager>.Instance.ServiceType == tempListPackageExpansion[i].m_eBllingType)
                        {
                            // 인앱 조건안됨 패스
                            if (Singleton<PackageExpansionManager>.Instance.IsConditionHide(tempListPackageExpansion[i].m_nShopID) == false)
                            {
                                InAppData inappData = Singleton<InAppManager>.Instance.GetInAppData(tempListPackageExpansion[i].m_nShopID);

                                // The popup is pushed only once the data is found.
                                if (inappData != null)
                                {
                                    PackageShopStepPopup newPopup = UIManager.Instance.Push<PackageShopStepPopup>("PackageShop/PackageShopLimitPopup");
                                    newPopup.LimitedInitialize(bannerPackageSet, inappData, tempListPackageExpansion[i]);
                                    bExist = true;
                                    break;
                                }
                            }
                        }
                        else if (tempListPackageExpansion[i].m_eMoneyType != eMoneyType.REAL_MONEY)
                        {
                            // 골드상품 조건안됨 패스
                            if (Singleton<PackageExpansionManager>.Instance.IsConditionHide(tempListPackageExpansion[i].m_nShopID) == false)
                            {
                                GoodsBase goods = Singleton<GoodsManager>.Instance.GetGoods(tempListPackageExpansion[i].m_nShopID);

                                if (goods != null)
                                {
                                    PackageShopStepPopup newPopup = UIManager.Instance.Push<PackageShopStepPopup>("PackageShop/PackageShopLimitPopup");
                                    newPopup.LimitedInitialize(bannerPackageSet, goods, tempListPackageExpansion[i]);
                                    bExist = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }
        else if (bannerPackageSet.mType == PackageSet.ePackageType.STARSHOP)
        {
            // Star shop banners push their popup without any availability check.
            PackageShopStepPopup newPopup = UIManager.Instance.Push<PackageShopStepPopup>("PackageShop/PackageShopStarPopup");
            newPopup.StarInitialize(bannerPackageSet);
        }
        else if (bannerPackageSet.mType == PackageSet.ePackageType.PACKAGE)
        {
            // PACKAGE and FASHION push their popups only if goods exist under mShopID. Unlike
            // GetRecommendPopup, no ownership, character or position check is made here.
            GoodsBase goodsBase = Singleton<GoodsManager>.Instance.GetGoods(bannerPackageSet.mShopID);
            if (goodsBase != null)
            {
                PackageShopStepPopup newPopup = UIManager.Instance.Push<PackageShopStepPopup>("PackageShop/PackageShopItemPopup");
                newPopup.ItemInitialize(bannerPackageSet, goodsBase);
            }
        }
        else if (bannerPackageSet.mType == PackageSet.ePackageType.FASHION)
        {
            GoodsBase goodsBase = Singleton<GoodsManager>.Instance.GetGoods(bannerPackageSet.mShopID);
            if (goodsBase != null)
            {
                PackageShopStepPopup newPopup = UIManager.Instance.Push<PackageShopStepPopup>("PackageShop/PackageShopSingleItemPopup");
                newPopup.FashionInitialize(bannerPackageSet, goodsBase);
            }
        }
        else if (bannerPackageSet.mType == PackageSet.ePackageType.TROPHY)
        {
            GoodsBase goodsBase = Singleton<GoodsManager>.Instance.GetGoods(bannerPackageSet.mShopID);
            // For TROPHY, finding goods under mShopID ends the method at once, so no popup is
            // pushed and no day time is recorded.
            if (goodsBase != null)
                return;

            // Checks each in-app trophy entry for the banner's item. The scan does not stop after
            // a push, so several matching entries can each push a popup.
            for (int i = 0; i < Singleton<TrophyShopMgr>.Instance.mInappTrophyList.Count; i++)
            {
                eBILLING_SERVICE_TYPE billingType = eBILLING_SERVICE_TYPE.BILLING_SERVICE_NORMAL;
                InappTrophyShopData inappTrophyShopData = Singleton<TrophyShopMgr>.Instance.mInappTrophyList[i];
                if (inappTrophyShopData.nTrophyID.Equals(bannerPackageSet.mItemID))
                {
                    // billingType starts as BILLING_SERVICE_NORMAL and is passed by ref to be
                    // replaced from the market string. Only entries for the current store's
                    // service type go on.
                    gs.XMLUtil.StringToEnum<eBILLING_SERVICE_TYPE>(inappTrophyShopData.strMarket, ref billingType);
                
                    if (Singleton<InAppManager>.Instance.ServiceType == billingType)
                    {
                        TrophyBase trophyBase = Singleton<TrophyMgr>.Instance.GetInfo(inappTrophyShopData.nTrophyID);
                        // Offered when the trophy has never been bought and IsAble allows it, or
                        // when it has been bought (count above 0), its reward end time has passed
                        // and IsAble allows it again.
                        if ((trophyBase.mTrophyInfo.trophyCount == 0 && Singleton<TrophyShopMgr>.Instance.IsAble(trophyBase.mTrophyInfo.trophyId)) ||
                            (trophyBase.mTrophyInfo.trophyCount > 0
                                    && (TimeManager.Instance.GetCurrentTime() > TimeManager.Instance.SetTime(trophyBase.mTrophyInfo.rewardEndTime)
                                        && Singleton<TrophyShopMgr>.Instance.IsAble(trophyBase.mTrophyInfo.trophyId))))
                        {
                            PackageShopStepPopup newPopup = UIManager.Instance.Push<PackageShopStepPopup>("PackageShop/PackageShopSingleItemPopup");
                            newPopup.TrophyInitialize(bannerPackageSet, inappTrophyShopData);
                        }
                    }
                }
            }
        }
        else if (bannerPackageSet.mType == PackageSet.ePackageType.SHOPINAPP)
        {
            // For SHOPINAPP, the popup is shown only if the month-buy in-app item is among the
            // CATEGORY_SP items. A null category list or null month-buy data shows nothing.
            List<InAppData> categoryItemList = Singleton<InAppManager>.Instance.GetCategoryItemList(InAppData.eCategory.CATEGORY_SP);
            if (categoryItemList == null)
                return;

            InAppData monthBuyInAppData = Singleton<InAppManager>.Instance.GetMonthBuyInAppData();
            for (int i = 0; i < categoryItemList.Count; i++)
            {
                if (monthBuyInAppData != null && monthBuyInAppData._nShopId == categoryItemList[i]._nShopId)
                {
                    PackageShopStepPopup newPopup = UIManager.Instance.Push<PackageShopStepPopup>("PackageShop/PackageShopSingleItemPopup");
                    newPopup.ShopInappInitialize(bannerPackageSet, monthBuyInAppData);
                    break;
                }
            }
        }

        // The day time is written only if curPopup is set and visible; this method never assigns
        // curPopup.
        if (curPopup != null && curPopup.Visible) SaveDayPopupTime(bannerPackageSet);
    }

    /// <summary>
    /// Works in three stages. It collects eligible recommend entries, draws at most one per
    /// priority level by weight, then turns each pick into shop entries that pass the timing gates
    /// and per-type availability checks. Returns null when nothing passes, except that the TROPHY
    /// case can return the partly built list early.
    /// </summary>
    public List<PackageSet> GetRecommendPopup()
    {
        List<RecommendSet> tempList = new List<RecommendSet>();

        for (int i = 0; i < mRecommendList.Count; i++)
        {
            if (mRecommendList[i].mActive == false) continue;

            CHAR_INFO_ myPlayerInfo = RoomManager.Instance.MyPlayer.m_MyInfo;
            eCHAR_GRADE playerGrade = (eCHAR_GRADE)myPlayerInfo.grade;

            if (myPlayerInfo.level < mRecommendList[i].mLevelMin || myPlayerInfo.level > mRecommendList[i].mLevelMax ||
                playerGrade < (eCHAR_GRADE)mRecommendList[i].mGradeMin || playerGrade > (eCHAR_GRADE)mRecommendList[i].mGradeMax)
                continue;

            // A recommendation is added once per shop entry that has its package index. Two shop
            // entries for one index put it in tempList twice, which doubles its weight in the draw
            // below.
            for (int j = 0; j < mPackageShopList.Count; j++)
            {
                if (!mPackageShopList[j].mPackageIndex.Equals(mRecommendList[i].mPackageIndex)) continue;

                // FASHION recommendations need the goods, its fashion set and the item to exist,
                // the player not to own the set's item already, and the item's character type to
                // convert to the player's charType.
                if (mPackageShopList[j].mType == PackageSet.ePackageType.FASHION)
                {
                    GoodsBase goods = Singleton<GoodsManager>.Instance.GetGoods(mPackageShopList[j].mShopID);
                    if (goods != null)
                    {
                        FashionSet fashionSet = Singleton<FashionSetManager>.Instance.GetFashionSet(goods.m_iSetID);
                        ItemBase itemBase = Singleton<ItemManager>.Instance.GetItem(mPackageShopList[j].mItemID);
                        if (fashionSet != null && !Singleton<InvenManager>.Instance.IsHaveItem(fashionSet.GetItemIdByFashionType()) &&
                            itemBase != null && RoomManager.Instance.MyPlayer.m_MyInfo.charType == (int)Constants.ConvertCharTypeToCharNumber(itemBase.m_eCharType))
                            tempList.Add(mRecommendList[i]);
                    }
                }
                else
                {
                    tempList.Add(mRecommendList[i]);
                }
            }
        }

        List<RecommendSet> tempList2 = new List<RecommendSet>();
        int priority = 0;

        // 우선순위 최고값을 구한다
        for (int i = 0; i < tempList.Count; i++)
        {
            // The maximum starts at 0, so a negative mPriority never raises it and is never drawn
            // by the level loop.
            if (priority < tempList[i].mPriority) priority = tempList[i].mPriority;
        }

        // 우선순위 최고값 만큼 반복
        for (int i = 0; i < priority + 1; i++)
        {
            // Levels run from 0 through the maximum inclusive. With priorities 0, 0 and 2, levels
            // 0 and 2 draw from their entries, while level 1 has an empty list, so OverlapCheck
            // returns null and nothing is added.
            int _priorityPercent = 0;
            List<RecommendSet> list = new List<RecommendSet>();
            for (int j = 0; j < tempList.Count; j++)
            {
                // 우선순위가 i 인것을 List 화
                if (tempList[j].mPriority == i)
                {
                    _priorityPercent += tempList[j].mPriorityPercent;
                    list.Add(tempList[j]);
                }
            }

            // Draws one entry at this level, each with a chance set by its share of the level's
            // total mPriorityPercent.
            RecommendSet sel = OverlapCheck(list, _priorityPercent);
            if (sel != null) tempList2.Add(sel);
        }

        // Ascending priority order decides which pick becomes the first result, which is the one
        // ShowAutoPopup shows.
        tempList2.Sort(RecommendSort);

        // 최종 등록
        List<PackageSet> resultList = new List<PackageSet>();
        for (int i = 0; i < tempList2.Count; i++)
        {
            for (int j = 0; j < mPackageShopList.Count; j++)
            {
                if (mPackageShopList[j].mPackageIndex.Equals(tempList2[i].mPackageIndex))
                {
                    // The repeat gate uses the single shared auto popup time, and IsDayPopupTime
                    // always passes; mNoticeNewItem skips both gates.
                    if ((IsAutoPopupTime(tempList2[i]) && IsDayPopupTime(tempList2[i].mPackageIndex)) || mNoticeNewItem)
                    {
                        switch (mPackageShopList[j].mType)
                        {
                            case PackageSet.ePackageType.LIMITED:
                                GoodsBase goodsBase = null;
                                InAppData inappData = null;
                                PackageExpansionData expansionData = null;

                                List<PackageExpansionData> tempListPackageExpansion = Singleton<PackageExpansionManager>.Instance.GetListLimitedPackageExpansion();

                                // LIMITED adds the shop entry for each usable expansion entry
                                // whose remaining player purchases are above 0 or equal to -1, so
                                // one shop entry can be added more than once. The continue
                                // statements here skip only the current expansion entry.
                                for (int k = 0; k < Singleton<PackageExpansionManager>.Instance.GetListLimitedPackageExpansion().Count; k++)
                                {
                                    if (tempListPackageExpansion[k] != null && tempListPackageExpansion[k].m_nLimitID.Equals(mPackageShopList[j].mLimitID))
                                    {
                                        if (tempListPackageExpansion[k].m_eShopPosition == eShopPosition.LIMIT ||
                                            tempListPackageExpansion[k].m_eShopPosition == eShopPosition.LIMITSHOP)
                                        {
                                            if (tempListPackageExpansion[k].m_eMoneyType == eMoneyType.REAL_MONEY &&
                                                Singleton<InAppManager>.Instance.ServiceType == tempListPackageExpansion[k].m_eBllingType)
                                            {
                                                // 인앱 조건안됨 패스
                                                if (Singleton<PackageExpansionManager>.Instance.IsConditionHide(tempListPackageExpansion[k].m_nShopID) == false)
                                                {
                                                    inappData = Singleton<InAppManager>.Instance.GetInAppData(tempListPackageExpansion[k].m_nShopID);
                                                    if (inappData == null) continue;
                                                    expansionData = tempListPackageExpansion[k];
                                                    LimitPackgeRemainData limitData = Singleton<PackageExpansionManager>.Instance.GetListLimitPackgeInfo(inappData._nShopId);
                                                    if (limitData.m_nPlayerPackageRemainCount > 0 || limitData.m_nPlayerPackageRemainCount == -1)
                                                        resultList.Add(mPackageShopList[j]);
                                                }
                                            }
                                            else if (tempListPackageExpansion[k].m_eMoneyType != eMoneyType.REAL_MONEY)
                                            {
                                                // 골드상품 조건안됨 패스
                                                if (Singleton<PackageExpansionManager>.Instance.IsConditionHide(tempListPackageExpansion[k].m_nShopID) == false)
                                                {
                                                    goodsBase = Singleton<GoodsManager>.Instance.GetGoods(tempListPackageExpansion[k].m_nShopID);
                                                    if (goodsBase == null) continue;
                                                    LimitPackgeRemainData limitData = Singleton<PackageExpansionManager>.Instance.GetListLimitPackgeInfo(goodsBase.m_iGoodsID);
                                                    if (limitData.m_nPlayerPackageRemainCount > 0 || limitData.m_nPlayerPackageRemainCount == -1)
                                                        resultList.Add(mPackageShopList[j]);
                                                }
                                            }
                                        }
                                    }
                                }
                                break;
                            case PackageSet.ePackageType.ACCOUNT:
                                ShopFirstInAppData data = Singleton<ShopFirstInAppManager>.Instance.GetShopFirstInAppData();
                                // ACCOUNT needs first-purchase data with a current item whose
                                // InappShopID is positive. It reads ItemList[2], so that list must
                                // hold at least three items, and the entry is added only while
                                // that third item is not bought.
                                if (data != null && data.GetCurrItem() != null && data.GetCurrItem().InappShopID > 0)
                                {
                                    if (!data.ItemList[2].BuyCheck)
                                        resultList.Add(mPackageShopList[j]);
                                }
                                break;
                            case PackageSet.ePackageType.STARSHOP:
                                // lowPrice stays 0f in this loop, so the price check passes for
                                // every bonus index that has purchases left and in-app data. Each
                                // such index adds the entry again.
                                float lowPrice = 0f;
                                for (int k = 0; k < Singleton<InappBonusMgr>.Instance.BonusInappItemCount; k++)
                                {
                                    // GetBonusItemData takes no index, so every pass reads the
                                    // same data object and only bonusItemList[k] changes with k.
                                    BonusItemData bonusItemData = Singleton<InappBonusMgr>.Instance.GetBonusItemData();

                                    if (bonusItemData != null)
                                    {
                                        int Remain = bonusItemData.mLimitedPurchaseCnt - bonusItemData.mPurchaseCount;

                                        if (Remain > 0)
                                        {
                                            BonusItemInfo bonusItemInfo = bonusItemData.bonusItemList[k];
                                            InAppData inappItem = Singleton<InAppManager>.Instance.GetInAppData(bonusItemInfo.InappShopID);

                                            if (inappItem != null)
                                            {
                                                if (lowPrice.Equals(0f) || inappItem._fPrice < lowPrice)
                                                    resultList.Add(mPackageShopList[j]);
                                            }
                                        }
                                    }
                                }
                                break;
                            case PackageSet.ePackageType.PACKAGE:
                                // PACKAGE needs goods under mShopID that PackageExpansionManager
                                // places at the PACKAGE position.
                                GoodsBase basePackageGoods = Singleton<GoodsManager>.Instance.GetGoods(mPackageShopList[j].mShopID);
                                if (basePackageGoods != null
                                    && Singleton<PackageExpansionManager>.Instance.GetGoodsPosition(basePackageGoods.m_iGoodsID) == eShopPosition.PACKAGE)
                                    resultList.Add(mPackageShopList[j]);
                                break;
                            case PackageSet.ePackageType.MEMBERSHIP:
                                int membershipShopId = 0;
                                // Picks a target shop id. With no current membership, it takes the
                                // first present entry. Otherwise it takes the first present entry
                                // with a higher index, unless both that entry and the current one
                                // are period memberships. A present entry at the same index, or a
                                // higher one where both are period memberships, marks the player
                                // as already holding it. A later higher entry that ends the loop
                                // clears that mark.
                                VIPEffectData currentVIP = Singleton<VIPManager>.Instance.GetVIPEffect(Singleton<VIPManager>.Instance.GetMyMembership(false));
                                bool isHaveVIP = false;

                                // currentVIP may be null when the player holds no membership.
                                if (currentVIP != null)
                                    membershipShopId = currentVIP.mShopId;

                                foreach (VIPEffectData data2 in Singleton<VIPManager>.Instance.ListVIPPresentDatas)
                                {
                                    if (currentVIP != null)
                                    {
                                        if (currentVIP.Index < Singleton<VIPManager>.Instance.GetVIPEffect(data2.m_iMembershipID).Index)
                                        {
                                            if (Singleton<VIPManager>.Instance.IsPeriodVIPMember(currentVIP.m_iMembershipID) && Singleton<VIPManager>.Instance.IsPeriodVIPMember(data2.m_iMembershipID))
                                            {
                                                isHaveVIP = true;
                                            }
                                            else
                                            {
                                                isHaveVIP = false;

                                                membershipShopId = data2.mShopId;
                                                break;
                                            }
                                        }

                                        else if (currentVIP.Index == Singleton<VIPManager>.Instance.GetVIPEffect(data2.m_iMembershipID).Index)
                                        {
                                            isHaveVIP = true;
                                        }
                                    }
                                    else
                                    {
                                        membershipShopId = data2.mShopId;
                                        break;
                                    }
                                }

                                // This continue moves on to the next shop entry, so nothing is
                                // added for a membership the player already holds.
                                if (isHaveVIP)
                                    continue;

                                GoodsBase goodsBase1 = Singleton<VIPManager>.Instance.GetMembershipGoodsShopId(membershipShopId);
                                // The target membership goods must exist and carry in-app data to
                                // be offered.
                                if (goodsBase1 != null && goodsBase1.GetInAppData != null)
                                    resultList.Add(mPackageShopList[j]);

                                break;
                            case PackageSet.ePackageType.FASHION:
                                // Repeats the stage-one fashion check against the current shop
                                // entry.
                                GoodsBase goods = Singleton<GoodsManager>.Instance.GetGoods(mPackageShopList[j].mShopID);
                                if (goods != null)
                                {
                                    FashionSet fashionSet = Singleton<FashionSetManager>.Instance.GetFashionSet(goods.m_iSetID);
                                    if (mPackageShopList[j].mType == PackageSet.ePackageType.FASHION)
                                    {
                                        ItemBase itemBase = Singleton<ItemManager>.Instance.GetItem(mPackageShopList[j].mItemID);
                                        if (fashionSet != null && !Singleton<InvenManager>.Instance.IsHaveItem(fashionSet.GetItemIdByFashionType()) &&
                                            itemBase != null && RoomManager.Instance.MyPlayer.m_MyInfo.charType == (int)Constants.ConvertCharTypeToCharNumber(itemBase.m_eCharType))
                                            resultList.Add(mPackageShopList[j]);
                                    }
                                }
                                break;
                            case PackageSet.ePackageType.TROPHY:
                                GoodsBase goodsBase2 = Singleton<GoodsManager>.Instance.GetGoods(mPackageShopList[j].mShopID);
                                // Finding goods under a TROPHY shop id returns the list built so
                                // far at once. This skips the remaining picks and returns an empty
                                // list, not null, when nothing was added yet.
                                if (goodsBase2 != null)
                                    return resultList;

                                for (int k = 0; k < Singleton<TrophyShopMgr>.Instance.mInappTrophyList.Count; k++)
                                {
                                    eBILLING_SERVICE_TYPE billingType = eBILLING_SERVICE_TYPE.BILLING_SERVICE_NORMAL;
                                    InappTrophyShopData inappTrophyShopData = Singleton<TrophyShopMgr>.Instance.mInappTrophyList[k];
                                    if (inappTrophyShopData.nTrophyID.Equals(mPackageShopList[j].mItemID))
                                    {
                                        gs.XMLUtil.StringToEnum<eBILLING_SERVICE_TYPE>(inappTrophyShopData.strMarket, ref billingType);

                                        if (Singleton<InAppManager>.Instance.ServiceType == billingType)
                                        {
                                            TrophyBase trophyBase = Singleton<TrophyMgr>.Instance.GetInfo(inappTrophyShopData.nTrophyID);
                                            if ((trophyBase.mTrophyInfo.trophyCount == 0 && Singleton<TrophyShopMgr>.Instance.IsAble(trophyBase.mTrophyInfo.trophyId)) ||
                                                (trophyBase.mTrophyInfo.trophyCount > 0
                                                        && (TimeManager.Instance.GetCurrentTime() > TimeManager.Instance.SetTime(trophyBase.mTrophyInfo.rewardEndTime)
                                                            && Singleton<TrophyShopMgr>.Instance.IsAble(trophyBase.mTrophyInfo.trophyId))))
                                            {
                                                resultList.Add(mPackageShopList[j]);
                                            }
                                        }
                                    }
                                }
                                // Here continue and break have the same effect, because nothing
                                // follows the switch inside the shop-entry loop.
                                continue;
                            case PackageSet.ePackageType.SHOPINAPP:
                                // SHOPINAPP adds the entry once if the month-buy in-app item is in
                                // the CATEGORY_SP list.
                                List<InAppData> inappData2 = Singleton<InAppManager>.Instance.GetCategoryItemList(InAppData.eCategory.CATEGORY_SP);
                                if (inappData2 == null)
                                    break;

                                InAppData monthBuyInAppData2 = Singleton<InAppManager>.Instance.GetMonthBuyInAppData();

                                for (int k = 0; k < inappData2.Count; k++)
                                {
                                    if (monthBuyInAppData2 != null && monthBuyInAppData2._nShopId == inappData2[k]._nShopId)
                                    {
                                        resultList.Add(mPackageShopList[j]);
                                        break;
                                    }
                                }
                                break;
                        }
                    }
                }
            }
        }

        // An empty result becomes null, which ShowAutoPopup treats as no recommendation.
        if (resultList.Count > 0)
            return resultList;

        return null;
    }

    /// <summary>
    /// Ascending mPriority, so lower values come first, using comparisons instead of subtraction.
    /// </summary>
    private int RecommendSort(RecommendSet x, RecommendSet y)
    {
        if (x.mPriority < y.mPriority) return -1;
        if (x.mPriority > y.mPriority) return 1;
        
        return 0;
    }

    /// <summary>
    /// Weighted draw. random is an integer from 0 to per inclusive, because the int overload of
    /// UnityEngine.Random.Range excludes its max. The first entry whose running total of
    /// mPriorityPercent reaches random is chosen. With percents 30 and 70, per is 100: draws 0 to
    /// 30 pick the first (31 of 101 values) and 31 to 100 pick the second. An empty list gives
    /// null; with all percents 0, random is 0 and the first entry is chosen.
    /// </summary>
    private RecommendSet OverlapCheck(List<RecommendSet> list, int per)
    {
        RecommendSet result = null;
        int PriorityCount = 0;
        int random = UnityEngine.Random.Range(0, per + 1);

        for (int i = 0; i < list.Count; i++)
        {
            PriorityCount += list[i].mPriorityPercent;

            if (PriorityCount >= random)
            {
                result = list[i];
                break;
            }
        }

        return result;
    }

    /// <summary>
    /// Shows the popup for the first recommendation. With no recommendations, it opens the in-app
    /// store when mNextInappOpen asks for it (unless IconAction is true), and otherwise shows a
    /// localized notice.
    /// </summary>
    public void ShowAutoPopup()
    {
        List<PackageSet> tempList = GetRecommendPopup();

        if (tempList == null || tempList.Count <= 0)
        {
            if (mNextInappOpen)
            {
                if (!Singleton<InappBonusMgr>.Instance.IconAction)
                    Singleton<InAppManager>.Instance.InAppOpen(Singleton<InAppManager>.Instance.eSelectCategory);
            }
            else
            {
                string strSOURCECODE_2594 = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2594");    //  오늘은 더 이상 볼 수 없습니다.
                UIManager.Instance.OnYes(strSOURCECODE_2594, null, ConstEHeader.EHTYPE.POPUP_OK_CANCEL);
            }
            return;
        }

        // Only the first pick is shown; the rest of the list is dropped.
        PackageSet packageSet = tempList[0];
        if (packageSet != null)
        {
            PackageShopStepPopup newPopup = null;
            GoodsBase goodsBase = null;
            InAppData inappData = null;
            PackageExpansionData expansionData = null;

            switch (packageSet.mType)
            {
                case PackageSet.ePackageType.LIMITED:
                    List<PackageExpansionData> tempListPackageExpansion = Singleton<PackageExpansionManager>.Instance.GetListLimitedPackageExpansion();

                    // Unlike the banner path, this scan does not stop at the first match, so the
                    // last usable expansion entry wins. In-app data and goods can both end up set,
                    // and in-app data is preferred when initializing.
                    for (int i = 0; i < Singleton<PackageExpansionManager>.Instance.GetListLimitedPackageExpansion().Count; i++)
                    {
                        if (tempListPackageExpansion[i] != null && tempListPackageExpansion[i].m_nLimitID.Equals(packageSet.mLimitID))
                        {
                            if (tempListPackageExpansion[i].m_eShopPosition == eShopPosition.LIMIT ||
                                tempListPackageExpansion[i].m_eShopPosition == eShopPosition.LIMITSHOP)
                            {
                                if (tempListPackageExpansion[i].m_eMoneyType == eMoneyType.REAL_MONEY &&
                                    Singleton<InAppManager>.Instance.ServiceType == tempListPackageExpansion[i].m_eBllingType)
                                {
                                    // 인앱 조건안됨 패스
                                    if (Singleton<PackageExpansionManager>.Instance.IsConditionHide(tempListPackageExpansion[i].m_nShopID) == false)
                                    {
                                        inappData = Singleton<InAppManager>.Instance.GetInAppData(tempListPackageExpansion[i].m_nShopID);
                                        expansionData = tempListPackageExpansion[i];
                                    }
                                }
                                else if (tempListPackageExpansion[i].m_eMoneyType != eMoneyType.REAL_MONEY)
                                {
                                    // 골드상품 조건안됨 패스
                                    if (Singleton<PackageExpansionManager>.Instance.IsConditionHide(tempListPackageExpansion[i].m_nShopID) == false)
                                    {
                                        goodsBase = Singleton<GoodsManager>.Instance.GetGoods(tempListPackageExpansion[i].m_nShopID);
                                        expansionData = tempListPackageExpansion[i];
                                    }
                                }
                            }
                        }
                    }

                    // The limit popup is pushed even when neither kind of data was found, and in
                    // that case it is left uninitialized.
                    newPopup = UIManager.Instance.Push<PackageShopStepPopup>("PackageShop/PackageShopLimitPopup");
                    if (inappData != null)
                    {
                        newPopup.LimitedInitialize(packageSet, inappData, expansionData, true);
                    }
                    else if (goodsBase != null)
                    {
                        newPopup.LimitedInitialize(packageSet, goodsBase, expansionData, true);
                    }
                    break;
                case PackageSet.ePackageType.ACCOUNT:
                    // ACCOUNT and STARSHOP push their popups without further checks, relying on
                    // the checks made in GetRecommendPopup. The extra true argument passed here is
                    // not passed by ShowBannerPopup.
                    newPopup = UIManager.Instance.Push<PackageShopStepPopup>("PackageShop/PackageShopAccountPopup");
                    newPopup.AccountInitialize(packageSet, true);
                    break;
                case PackageSet.ePackageType.STARSHOP:
                    newPopup = UIManager.Instance.Push<PackageShopStepPopup>("PackageShop/PackageShopStarPopup");
                    newPopup.StarInitialize(packageSet, true);
                    break;
                case PackageSet.ePackageType.PACKAGE:
                    GoodsBase basePackageGoods = Singleton<GoodsManager>.Instance.GetGoods(packageSet.mShopID);
                    if (basePackageGoods != null)
                    {
                        newPopup = UIManager.Instance.Push<PackageShopStepPopup>("PackageShop/PackageShopItemPopup");
                        newPopup.ItemInitialize(packageSet, basePackageGoods, true);
                    }
                    break;
                case PackageSet.ePackageType.MEMBERSHIP:
                    newPopup = UIManager.Instance.Push<PackageShopStepPopup>("PackageShop/PackageShopMemberShipPopup");
                    // The membership popup gets a fixed number, not the target shop id worked out
                    // in GetRecommendPopup.
                    newPopup.MemberShipInitialize(packageSet, 33602, false, true);
                    break;
                case PackageSet.ePackageType.FASHION:
                    GoodsBase goods = Singleton<GoodsManager>.Instance.GetGoods(packageSet.mShopID);
                    if (goods != null)
                    {
                        newPopup = UIManager.Instance.Push<PackageShopStepPopup>("PackageShop/PackageShopSingleItemPopup");
                        newPopup.FashionInitialize(packageSet, goods, true);
                    }
                    break;
                case PackageSet.ePackageType.TROPHY:
                    GoodsBase goodsBase1 = Singleton<GoodsManager>.Instance.GetGoods(packageSet.mShopID);
                    // Returns before SaveAutoPopupTime, so the repeat timer is not restarted in
                    // this case.
                    if (goodsBase1 != null)
                        return;

                    for (int i = 0; i < Singleton<TrophyShopMgr>.Instance.mInappTrophyList.Count; i++)
                    {
                        eBILLING_SERVICE_TYPE billingType = eBILLING_SERVICE_TYPE.BILLING_SERVICE_NORMAL;
                        InappTrophyShopData inappTrophyShopData = Singleton<TrophyShopMgr>.Instance.mInappTrophyList[i];
                        if (inappTrophyShopData.nTrophyID.Equals(packageSet.mItemID))
                        {
                            gs.XMLUtil.StringToEnum<eBILLING_SERVICE_TYPE>(inappTrophyShopData.strMarket, ref billingType);
                
                            if (Singleton<InAppManager>.Instance.ServiceType == billingType)
                            {
                                TrophyBase trophyBase = Singleton<TrophyMgr>.Instance.GetInfo(inappTrophyShopData.nTrophyID);
                                if ((trophyBase.mTrophyInfo.trophyCount == 0 && Singleton<TrophyShopMgr>.Instance.IsAble(trophyBase.mTrophyInfo.trophyId)) ||
                                    (trophyBase.mTrophyInfo.trophyCount > 0
                                            && (TimeManager.Instance.GetCurrentTime() > TimeManager.Instance.SetTime(trophyBase.mTrophyInfo.rewardEndTime)
                                                && Singleton<TrophyShopMgr>.Instance.IsAble(trophyBase.mTrophyInfo.trophyId))))
                                {
                                    newPopup = UIManager.Instance.Push<PackageShopStepPopup>("PackageShop/PackageShopSingleItemPopup");
                                    newPopup.TrophyInitialize(packageSet, inappTrophyShopData);
                                }
                            }
                        }
                    }
                    break;
                case PackageSet.ePackageType.SHOPINAPP:
                    List<InAppData> inappData2 = Singleton<InAppManager>.Instance.GetCategoryItemList(InAppData.eCategory.CATEGORY_SP);
                    if (inappData2 == null)
                        break;

                    InAppData monthBuyInAppData = Singleton<InAppManager>.Instance.GetMonthBuyInAppData();
                    for (int i = 0; i < inappData2.Count; i++)
                    {
                        if (monthBuyInAppData != null && monthBuyInAppData._nShopId == inappData2[i]._nShopId)
                        {
                            newPopup = UIManager.Instance.Push<PackageShopStepPopup>("PackageShop/PackageShopSingleItemPopup");
                            newPopup.ShopInappInitialize(packageSet, monthBuyInAppData, true);
                            break;
                        }
                    }
                    break;
            }

            // Restarts the shared repeat timer after any type, even when a branch pushed no popup.
            SaveAutoPopupTime();
        }
        else
        {
            // Reached only if the first list element is null.
            if (mNextInappOpen)
            {
                Singleton<InAppManager>.Instance.InAppOpen(Singleton<InAppManager>.Instance.eSelectCategory);
            }
        }
    }

    /// <summary>
    /// Writes the current time with its default ToString, which follows the current culture.
    /// IsAutoPopupTime reads it back with DateTime.TryParse under the culture in effect at that
    /// time, so a culture change between save and read can make parsing fail.
    /// </summary>
    public void SaveAutoPopupTime()
    {
        PlayerPrefs.SetString("PackageShop_AutoPopup_Time", Singleton<TimeManager>.Instance.GetCurrentTime().ToString());
    }

    /// <summary>
    /// Records a per-package time under a key built from mPackageIndex; for example, index 5 gives
    /// PackageShop_DayPopup_Time_5. A null set is ignored.
    /// </summary>
    public void SaveDayPopupTime(PackageSet packageSet)
    {
        if (packageSet != null)
        {
            PlayerPrefs.SetString(string.Format("PackageShop_DayPopup_Time_{0}", packageSet.mPackageIndex), Singleton<TimeManager>.Instance.GetCurrentTime().ToString());
        }
    }

    /// <summary>
    /// Returns true once more than mRepeatTime minutes have passed since the saved auto popup time.
    /// A saved 10:00 with mRepeatTime 60 gives 11:00, so the check is false at exactly 11:00 and
    /// true at 11:01. With no saved value, GetString returns an empty string, TryParse fails and
    /// leaves DateTime.MinValue, and the check passes.
    /// </summary>
    public bool IsAutoPopupTime(RecommendSet info)
    {
        string popupTime = PlayerPrefs.GetString("PackageShop_AutoPopup_Time");
        DateTime beforeTime_ = new DateTime();

        DateTime.TryParse(popupTime, out beforeTime_);

        beforeTime_ = beforeTime_.AddMinutes((double)info.mRepeatTime);

        DateTime afterTime_ = Singleton<TimeManager>.Instance.GetCurrentTime();
        if (afterTime_ > beforeTime_) return true;

        return false;
    }

    /// <summary>
    /// Always allows the popup; this method never reads the per-package times written by
    /// SaveDayPopupTime.
    /// </summary>
    public bool IsDayPopupTime(int packageIndex)
    {
        return true;
    }
}
