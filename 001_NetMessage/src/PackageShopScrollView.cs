/*
 * Builds the package shop list for the current tab, adding one prefab-0 row per package that
 * passes a check chosen by its type. Limited packages need live expansion data, and star-shop and
 * membership packages depend on bonus timing and the player's membership. Fashion and trophy
 * packages depend on ownership and availability, groups on having children, and shop in-app
 * packages on the month-buy entry. All other types always show. Every check reads singleton
 * managers directly, so the result reflects their state at the moment AddChild runs.
 */
using System.Collections.Generic;
using NetMessage;
using UnityEngine;

public class PackageShopScrollView : InfinityScrollViewController {

    public PackageSet.ePackageTapCategory mCurTab;

    public override void AddChild()
    {
        List<PackageSet> list = Singleton<PackageMananger>.Instance.GetPackageShopList();
        for (int index = 0; index < list.Count; index++)
        {
            if(mCurTab == list[index].mTap)
            {
                if(list[index].mType == PackageSet.ePackageType.LIMITED)
                {
                    // Holds the expansion entry that qualifies this limited package. The loop
                    // doesn't break, so when several entries qualify the last one wins.
                    PackageExpansionData limitExpandData = null;
                    GoodsBase goods = Singleton<GoodsManager>.Instance.GetGoods(list[index].mShopID);
                    List<PackageExpansionData> expandList = Singleton<PackageExpansionManager>.Instance.GetListLimitedPackageExpansion();
                    for (int i = 0; i < Singleton<PackageExpansionManager>.Instance.GetListLimitedPackageExpansion().Count; i++)
                    {
                        if(expandList[i] != null)
                        {
                            // An entry qualifies when its limit ID matches, it sits in LIMIT or
                            // LIMITSHOP, and it isn't condition-hidden. In-app products must also
                            // have a billing type matching the current service type.
                            if(expandList[i].m_nLimitID.Equals(list[index].mLimitID))
                            {
                                if (expandList[i].m_eShopPosition == eShopPosition.LIMIT || expandList[i].m_eShopPosition == eShopPosition.LIMITSHOP)
                                {
                                    if (expandList[i].m_eMoneyType == gs.eMoneyType.INAPP_PRODUCT)
                                    {
                                        if (Singleton<InAppManager>.Instance.ServiceType == expandList[i].m_eBllingType)
                                        {
                                            if (!Singleton<PackageExpansionManager>.Instance.IsConditionHide(expandList[i].m_nShopID))
                                            {
                                                limitExpandData = expandList[i];
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (!Singleton<PackageExpansionManager>.Instance.IsConditionHide(expandList[i].m_nShopID))
                                        {
                                            limitExpandData = expandList[i];
                                        }
                                    }
                                }
                            }
                        }
                    }
                    if(limitExpandData != null)
                    {
                        // Timed entries show only while the end time minus now is positive. A
                        // package with no qualifying entry is skipped.
                        if (limitExpandData.m_bTimeCount)
                        {
                            double iRemainTimeSec = 0;
                            iRemainTimeSec = (limitExpandData.mEndTime - Singleton<TimeManager>.Instance.GetCurrentTime()).TotalSeconds;
                            if(iRemainTimeSec > 0)
                            {
                                m_InfinityScrollView.AddChild(m_InfinityScrollView.m_Prefabs[0].gameObject, list[index]);
                            }
                        }
                        else
                        {
                            m_InfinityScrollView.AddChild(m_InfinityScrollView.m_Prefabs[0].gameObject, list[index]);
                        }
                    }
                    
                }
                else if(list[index].mType == PackageSet.ePackageType.STARSHOP)
                {
                    BonusItemData data = Singleton<InappBonusMgr>.Instance.GetBonusItemData();
                    // Star-shop packages show only while bonus data exists and its InappEnd is
                    // still in the future.
                    if (data != null && data.InappEnd > Singleton<TimeManager>.Instance.GetCurrentTime())
                    {
                        m_InfinityScrollView.AddChild(m_InfinityScrollView.m_Prefabs[0].gameObject, list[index]);
                    }
                }
                else if(list[index].mType == PackageSet.ePackageType.MEMBERSHIP)
                {
                    VIPEffectData vip = Singleton<VIPManager>.Instance.GetVIPEffect(Singleton<VIPManager>.Instance.GetMyMembership(false));
                    // isBreak hides the package, and each present entry may set or clear it. A
                    // higher-Index entry clears it and stops the scan, unless both it and the
                    // current membership are period memberships, in which case it sets it. An
                    // equal-Index entry sets it, and a lower one changes nothing. For example,
                    // current Index 2 with entries 1, 2, 3 ends shown, but with only 1 and 2 it
                    // ends hidden. With no membership nothing sets it, so the package shows.
                    bool isBreak = false;

                    foreach (VIPEffectData data in Singleton<VIPManager>.Instance.ListVIPPresentDatas)
                    {
                        if (vip != null)
                        {
                            if (vip.Index < Singleton<VIPManager>.Instance.GetVIPEffect(data.m_iMembershipID).Index)
                            {
                                if (Singleton<VIPManager>.Instance.IsPeriodVIPMember(vip.m_iMembershipID) && Singleton<VIPManager>.Instance.IsPeriodVIPMember(data.m_iMembershipID))
                                {
                                    isBreak = true;
                                }
                                else
                                {
                                    isBreak = false;
                                    break;
                                }
                            }
                            // 정액권이 없다면, 동급의 회원은 표시되지 않는다.
                            else if (vip.Index == Singleton<VIPManager>.Instance.GetVIPEffect(data.m_iMembershipID).Index)
                            {
                                isBreak = true;
                            }
                        }
                    }

                    if(!isBreak)
                    {
                        m_InfinityScrollView.AddChild(m_InfinityScrollView.m_Prefabs[0].gameObject, list[index]);
                    }
                }
                else if (list[index].mType == PackageSet.ePackageType.FASHION)
                {
                    GoodsBase goods = Singleton<GoodsManager>.Instance.GetGoods(list[index].mShopID);
                    if (goods != null)
                    {
                        FashionSet set = Singleton<FashionSetManager>.Instance.GetFashionSet(goods.m_iSetID);
                        ItemBase item = Singleton<ItemManager>.Instance.GetItem(list[index].mItemID);
                        // Shown only when the set exists and the player doesn't own the set's item
                        // for fashion type 0. The package item must also exist, with a character
                        // type that converts to the player's.
                        if (set != null && Singleton<InvenManager>.Instance.IsHaveItem(set.GetItemIdByFashionType(0)) == false && item != null &&
                        Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.charType == (int)gs.Constants.ConvertCharTypeToCharNumber(item.m_eCharType))
                        {
                            m_InfinityScrollView.AddChild(m_InfinityScrollView.m_Prefabs[0].gameObject, list[index]);
                        }
                    }
                }
                else if(list[index].mType == PackageSet.ePackageType.TROPHY)
                {
                    GoodsBase goods = Singleton<GoodsManager>.Instance.GetGoods(list[index].mShopID);
                    // Trophy packages are only considered when the shop ID has no goods entry.
                    if(goods == null)
                    {
                        for (int i = 0; i < Singleton<TrophyShopMgr>.Instance.mInappTrophyList.Count; i++)
                        {
                            eBILLING_SERVICE_TYPE marketType = eBILLING_SERVICE_TYPE.REAL_SERVICE;

                            InappTrophyShopData pData = Singleton<TrophyShopMgr>.Instance.mInappTrophyList[i];
                            // Entries with this trophy ID are checked in order; the first whose
                            // market matches the current service type decides the package and ends
                            // the scan.
                            if (pData.nTrophyID.Equals(list[index].mItemID))
                            {
                                gs.XMLUtil.StringToEnum<eBILLING_SERVICE_TYPE>(pData.strMarket, ref marketType);
                                if (Singleton<InAppManager>.Instance.ServiceType == marketType)
                                {
                                    TrophyBase trophy = Singleton<TrophyMgr>.Instance.GetInfo(pData.nTrophyID);
                                    // A trophy with count 0 needs only IsAble, while a positive
                                    // count also needs the current time to be past its reward end
                                    // time.
                                    if (trophy.mTrophyInfo.trophyCount == 0)
                                    {
                                        if (Singleton<TrophyShopMgr>.Instance.IsAble(trophy.mTrophyInfo.trophyId))
                                        {
                                            m_InfinityScrollView.AddChild(m_InfinityScrollView.m_Prefabs[0].gameObject, list[index]);
                                        }
                                    }
                                    else if (trophy.mTrophyInfo.trophyCount > 0)
                                    {
                                        if (Singleton<TimeManager>.Instance.GetCurrentTime() > Singleton<TimeManager>.Instance.SetTime(trophy.mTrophyInfo.rewardEndTime) && Singleton<TrophyShopMgr>.Instance.IsAble(trophy.mTrophyInfo.trophyId))
                                        {
                                            m_InfinityScrollView.AddChild(m_InfinityScrollView.m_Prefabs[0].gameObject, list[index]);
                                        }
                                    }
                                    break;
                                }
                            }
                        }
                    }
                }
                else if(list[index].mType == PackageSet.ePackageType.GROUP)
                {
                    List<PackageSet> childList = Singleton<PackageMananger>.Instance.GetPackageDetailGroupList(list[index].mPackageIndex);
                    // Group packages appear only when the group has at least one child package.
                    if (childList.Count > 0)
                    {
                        m_InfinityScrollView.AddChild(m_InfinityScrollView.m_Prefabs[0].gameObject, list[index]);
                    }
                }
                else if (list[index].mType == PackageSet.ePackageType.SHOPINAPP)
                {
                    List<InAppData> lists = Singleton<InAppManager>.Instance.GetCategoryItemList(InAppData.eCategory.CATEGORY_SP);
                    // When the SP category list is null only this package is skipped, and later
                    // packages in the list are still checked.
                    if(lists == null)
                        continue;
                    // The package shows when the month-buy SP entry's shop ID appears in the SP
                    // category list; a null month-buy entry hides it.
                    InAppData data = Singleton<InAppManager>.Instance.GetMonthBuyInAppData(false,InAppData.eCategory.CATEGORY_SP);
                    for (int i = 0; i < lists.Count; i++)
                    {
                        if(data != null && data._nShopId == lists[i]._nShopId)
                        {
                            m_InfinityScrollView.AddChild(m_InfinityScrollView.m_Prefabs[0].gameObject, list[index]);
                            break;
                        }
                    }
                }
                else
                {
                    // Types without a dedicated check always get a row.
                    m_InfinityScrollView.AddChild(m_InfinityScrollView.m_Prefabs[0].gameObject, list[index]);
                }
            }
        }
    }
}
