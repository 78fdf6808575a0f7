/*
 * Builds the locker scroll list of club, golf bag and cover buttons from the inventory held by
 * InvenManager, and rebuilds it on refresh or sort. The constructor and Refresh_ForCompose both go
 * through MakeChildSub. MakeChildSub either hands off to SortEquip, which orders categories by the
 * selected slot's type, or lists equipped items first and unequipped items after them. Both paths
 * then pad the list with empty placeholder buttons up to the club maximum inventory count and end
 * with an expansion button. The SORT_* overrides take another route: they copy the items into the
 * two SortingItemInfo lists, sort only the unequipped list, and recreate the buttons through
 * CreateSortedUI and EmptyBarCreate. The buttons are built with this scroll as their parent and
 * are not kept in local variables; later steps read them back through mChildren.
 */
using System;
using System.Collections.Generic;

using UnityEngine;


using NetMessage;

public class UI_LockerClubScroll2 : UI_LockerScroll
{
    /// <summary>
    /// Holds the unequipped items, rebuilt by MakeInvenItemBaseList. Only this list is reordered by
    /// the SORT_* methods. CreateSortedUI and SetLockedItemList read it, so it must be rebuilt
    /// before either is called, or they act on a stale copy.
    /// </summary>
    public List<SortingItemInfo> m_ListItemInfo = new List<SortingItemInfo>();
    /// <summary>
    /// Holds the equipped items, at most one each of cover, club and golf bag in that order. It is
    /// never sorted, so CreateSortedUI always places these buttons ahead of the sorted ones.
    /// </summary>
    public List<SortingItemInfo> m_ListEquipItemInfo = new List<SortingItemInfo>();

    public UI_LockerClubScroll2(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy,
                            float sizex, float sizey)
        : base(parent, alignOpt, marginx, marginy, sizex, sizey)
    {
        // The locker type is set before MakeChild runs, so the first build already sees this
        // scroll as the club locker. MakeChild is called only from this constructor, which makes
        // it the only path that can auto-select the first button on creation.
        mType = eLOCKER_TYPE.eClub;
        MakeChild();
    }
    public void Refresh_ForCompose()
    {
        // Walks from the last child to the first. This keeps the indexes still to be visited valid
        // if DestroyCtrl removes the child from mChildren.
        for (int i = mChildren.Count - 1; i >= 0; --i)
        {
            mChildren[i].DestroyCtrl(false);
        }
        // Resets the scroll offset and drag distance before rebuilding, so the new list starts at
        // the top instead of keeping the old drag position.
        mStartY = 0;
        mDragDist = 0.0f;
        AlignChild();
        ResetScrolledControl();
        // This path goes through MakeChildSub only. Unlike MakeChild, it does not simulate a touch
        // on the first button.
        MakeChild_ForCompose();
    }
    private void MakeChild_ForCompose()
    {
        MakeChildSub();
    }
    private void MakeChildSub()
    {
        // Both conditions are required because SortEquip reads mSelectSlot.mSlotType without a
        // null check. The flag is cleared before sorting, so a pending sort is applied once and
        // the next rebuild takes the plain path.
        if (GolfShopActionMgr.Instance.mIsSort && GolfShopActionMgr.Instance.mSelectSlot != null)
        {
            GolfShopActionMgr.Instance.mIsSort = false;
            SortEquip();
        }
        else
        {
            // Counts only buttons that hold a real item. The count later decides how many empty
            // placeholders are added and is published to LockerFunctionsManager.
            int nCount = 0;

            // Each equipped item, if present, is added first in the order cover, club, golf bag.
            // The loops below skip equipped items, so these are not listed twice.
            InvenCoverItem aCoverItem = Singleton<InvenManager>.Instance.GetEquipCover();

            if (aCoverItem != null)
            {
                new UI_LockerCoverBtn2(this, "ios_btn_shoplist_normal", "ios_btn_shoplist_click",
                                      TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f,
                                      ConstEHeader.EHTYPE.EHTYPE_LOCKER_ITEM_CLICK, aCoverItem);

                ++nCount;
            }

            InvenClubItem aEquipClub = Singleton<InvenManager>.Instance.GetEquipClub();

            if (aEquipClub != null)
            {
                new UI_LockerClubBtn2(this, "ios_btn_shoplist_normal", "ios_btn_shoplist_click",
                                      TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f,
                                      ConstEHeader.EHTYPE.EHTYPE_LOCKER_ITEM_CLICK, aEquipClub);

                ++nCount;
            }

            InvenGolfBagItem aGolfBag = Singleton<InvenManager>.Instance.GetEquipGolfBag();

            if (aGolfBag != null)
            {
                new UI_LockerGolfBagBtn2(this, "ios_btn_shoplist_normal", "ios_btn_shoplist_click",
                                      TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f,
                                      ConstEHeader.EHTYPE.EHTYPE_LOCKER_ITEM_CLICK, aGolfBag);

                ++nCount;
            }

            // Walks the covers with the GetFirst/GetNext pair until it returns null, adding a
            // button only for covers that are not equipped.
            for (InvenCoverItem aInvenCoverItem = Singleton<InvenManager>.Instance.GetFirstCoverItem(); aInvenCoverItem != null; aInvenCoverItem = Singleton<InvenManager>.Instance.GetNextCoverItem())
            {
                if (Singleton<InvenManager>.Instance.IsEquipCover(aInvenCoverItem.m_shInvenIndex) == false)
                {
                    new UI_LockerCoverBtn2(this, "ios_btn_shoplist_normal", "ios_btn_shoplist_click",
                                          TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f,
                                          ConstEHeader.EHTYPE.EHTYPE_LOCKER_ITEM_CLICK, aInvenCoverItem);

                    ++nCount;
                }
            }


            // Clubs are walked the same way. GetFirstClubItem receives true here and in every
            // other club walk in this class.
            for (InvenClubItem aInvenClubItem = Singleton<InvenManager>.Instance.GetFirstClubItem(true); aInvenClubItem != null; aInvenClubItem = Singleton<InvenManager>.Instance.GetNextClubItem())
            {
                if (Singleton<InvenManager>.Instance.IsEquipClub(aInvenClubItem.m_shInvenIndex) == false)
                {
                    new UI_LockerClubBtn2(this, "ios_btn_shoplist_normal", "ios_btn_shoplist_click",
                                          TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f,
                                          ConstEHeader.EHTYPE.EHTYPE_LOCKER_ITEM_CLICK, aInvenClubItem);

                    ++nCount;
                }
            }

            for (InvenGolfBagItem aInvenGolfBagItem = Singleton<InvenManager>.Instance.GetFirstGolfBagItem(); aInvenGolfBagItem != null; aInvenGolfBagItem = Singleton<InvenManager>.Instance.GetNextGolfBagItem())
            {
                if (Singleton<InvenManager>.Instance.IsEquipGolfBag(aInvenGolfBagItem.m_shInvenIndex) == false)
                {
                    new UI_LockerGolfBagBtn2(this, "ios_btn_shoplist_normal", "ios_btn_shoplist_click",
                                          TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f,
                                          ConstEHeader.EHTYPE.EHTYPE_LOCKER_ITEM_CLICK, aInvenGolfBagItem);

                    ++nCount;
                }
            }

            // The real-item count is recorded before the placeholders are added, so
            // LockerFunctionsManager sees items only and not empty bars.
            Singleton<LockerFunctionsManager>.Instance.m_nLockerButtonCount = nCount;
            // Fills the remaining capacity with club buttons that hold no item. For example, 7
            // real items and a maximum of 20 give placeholders for i = 7..19, which is 13 empty
            // bars. If the count is already at or above the maximum, the loop adds nothing.
            for (int i = nCount; i < Singleton<InvenManager>.Instance.GetClubMaxInventoryCount(); ++i)
            {
                new UI_LockerClubBtn2(this, "ios_btn_shoplist_normal", "ios_btn_shoplist_click",
                                      TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f,
                                      ConstEHeader.EHTYPE.EHTYPE_LOCKER_ITEM_CLICK, null);
            }

            // The expansion button is always created last, so it sits after every item and
            // placeholder.
            new UI_LockerInvenExpansion(this, "ios_btn_shoplist_plus_normal", "ios_btn_shoplist_plus_click",
                                        TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f);
        }



    }

    protected override void MakeChild()
    {
        MakeChildSub();

        // After the build, the first child is checked. The as cast gives null if that child is not
        // a list button, and a placeholder has no mInvenItem. In either case nothing is
        // auto-selected.
        if (mChildren.Count != 0)
        {
            UI_LockerItemListBtn2 aUILockerItemListBtn2 = mChildren[0] as UI_LockerItemListBtn2;

            if (aUILockerItemListBtn2 != null && aUILockerItemListBtn2.mInvenItem != null)
            {
                // An automatic touch happens only when a locker item button is already selected.
                // This reselects the first item after a rebuild.
                if (GolfShopActionMgr.Instance.SelectLockerItemBtn != null)
                {
                    if (GolfShopActionMgr.Instance.mSelectSlot != null)
                    {
                        // When the selected slot holds no item, mIsEmptySlotTouch is set before
                        // the touch is simulated, so the touch handler can take the empty-slot
                        // case.
                        if (GolfShopActionMgr.Instance.mSelectSlot.mInvenItem == null)
                        {
                            GolfShopActionMgr.Instance.mIsEmptySlotTouch = true;
                        }
                    }

                    // Simulates a touch release at the scroll's top-left corner to select the
                    // first button.
                    aUILockerItemListBtn2.onTouchUp_1(new Vector2(mRect.x, mRect.y));
                }
            }
        }
    }

    public override void DrawIgnoreClip()
    {
        base.DrawIgnoreClip();
    }
    /// <summary>
    /// Draws the "now / max" item counter anchored to the scroll rectangle's right edge and to y
    /// plus height. The count is right-aligned so it ends 80 scaled units left of the right edge.
    /// The "/ max" part is left-aligned and starts at 70, which leaves a 10-unit gap. For example,
    /// with a right edge of 500 and a scale of 2, the count ends at 340 and "/ max" starts at 360.
    /// </summary>
    protected void DrawItemCount()
    {
        float fRight = mRect.x + mRect.width;
        float fTop = mRect.y + mRect.height;
        float fScale = TextureMgr.Instance.SCALE;


        // The current count adds clubs, golf bags and covers together, but the maximum comes from
        // the club capacity alone. All three categories therefore share one inventory limit.
        int nNow = Singleton<InvenManager>.Instance.GetClubItemCount() + Singleton<InvenManager>.Instance.GetGolfBagItemCount() +Singleton<InvenManager>.Instance.GetCoverItemCount();
        int nMax = Singleton<InvenManager>.Instance.GetClubMaxInventoryCount();

        TextureMgr.Instance.DrawFont("font20", fRight - 80.0f * fScale, fTop + 21.0f * fScale,
                                     nNow.ToString(), Color.white, TextureMgr.AlignOPT.RIGHT_TOP, 1);

        TextureMgr.Instance.DrawFont("font20", fRight - 70.0f * fScale, fTop + 21.0f * fScale,
                                     "/ " + nMax.ToString(), new Color(1.0f, 0.6f, 0.0f), TextureMgr.AlignOPT.LEFT_TOP, 1);
    }

    public override bool SortNotEquip()
    {
        // The non-equip sort runs the same path as SortEquip, so both requests produce the same
        // ordering.
        return SortEquip();
    }


    public override bool SortEquip()
    {

        // If the base check fails, the method returns at once and adds no buttons, not even
        // placeholders or the expansion button.
        if (base.SortEquip() == false)
        {
            return false;
        }

        // Counts real item buttons only, for the same placeholder arithmetic used in MakeChildSub.
        int nCount = 0;

        // With a club slot selected, equipped items come first in the order club, golf bag, cover.
        // Unequipped items follow in the same category order, so clubs lead the list.
        if (GolfShopActionMgr.Instance.mSelectSlot.mSlotType == UI_Locker_Slot.LOCKER_SLOT_TYPE.LOCKER_SLOT_TYPE_CLUB)
        {
            InvenClubItem aClubItem;
            InvenGolfBagItem aGolfBagItem;
            InvenCoverItem aCoverItem;

            //장착중인 아이템 보여주기
            aClubItem = Singleton<InvenManager>.Instance.GetEquipClub();

            if (aClubItem != null)
            {
                new UI_LockerClubBtn2(this, "ios_btn_shoplist_normal", "ios_btn_shoplist_click",
                                      TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f,
                                      ConstEHeader.EHTYPE.EHTYPE_LOCKER_ITEM_CLICK, aClubItem);

                ++nCount;
            }

            aGolfBagItem = Singleton<InvenManager>.Instance.GetEquipGolfBag();

            if (aGolfBagItem != null)
            {
                new UI_LockerGolfBagBtn2(this, "ios_btn_shoplist_normal", "ios_btn_shoplist_click",
                                      TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f,
                                      ConstEHeader.EHTYPE.EHTYPE_LOCKER_ITEM_CLICK, aGolfBagItem);

                ++nCount;
            }

            aCoverItem = Singleton<InvenManager>.Instance.GetEquipCover();

            if (aCoverItem != null)
            {
                new UI_LockerCoverBtn2(this, "ios_btn_shoplist_normal", "ios_btn_shoplist_click",
                                      TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f,
                                      ConstEHeader.EHTYPE.EHTYPE_LOCKER_ITEM_CLICK, aCoverItem);

                ++nCount;
            }


            //클럽아이템 보여주기
            for (aClubItem = Singleton<InvenManager>.Instance.GetFirstClubItem(true); aClubItem != null; aClubItem = Singleton<InvenManager>.Instance.GetNextClubItem())
            {
                if (Singleton<InvenManager>.Instance.IsEquipClub(aClubItem.m_shInvenIndex) == false)
                {
                    new UI_LockerClubBtn2(this, "ios_btn_shoplist_normal", "ios_btn_shoplist_click",
                                          TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f,
                                          ConstEHeader.EHTYPE.EHTYPE_LOCKER_ITEM_CLICK, aClubItem);

                    ++nCount;
                }
            }

            //골프백아이템 보여주기
            for (aGolfBagItem = Singleton<InvenManager>.Instance.GetFirstGolfBagItem(); aGolfBagItem != null; aGolfBagItem = Singleton<InvenManager>.Instance.GetNextGolfBagItem())
            {
                if (Singleton<InvenManager>.Instance.IsEquipGolfBag(aGolfBagItem.m_shInvenIndex) == false)
                {
                    new UI_LockerGolfBagBtn2(this, "ios_btn_shoplist_normal", "ios_btn_shoplist_click",
                                          TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f,
                                          ConstEHeader.EHTYPE.EHTYPE_LOCKER_ITEM_CLICK, aGolfBagItem);

                    ++nCount;
                }
            }

            for (aCoverItem = Singleton<InvenManager>.Instance.GetFirstCoverItem(); aCoverItem != null; aCoverItem = Singleton<InvenManager>.Instance.GetNextCoverItem())
            {
                if (Singleton<InvenManager>.Instance.IsEquipCover(aCoverItem.m_shInvenIndex) == false)
                {
                    new UI_LockerCoverBtn2(this, "ios_btn_shoplist_normal", "ios_btn_shoplist_click",
                                          TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f,
                                          ConstEHeader.EHTYPE.EHTYPE_LOCKER_ITEM_CLICK, aCoverItem);

                    ++nCount;
                }
            }

            //골프백 슬롯을 선택했을 경우
        }
        else if (GolfShopActionMgr.Instance.mSelectSlot.mSlotType == UI_Locker_Slot.LOCKER_SLOT_TYPE.LOCKER_SLOT_TYPE_GOLFBAG)
        {
            InvenClubItem aClubItem;
            InvenGolfBagItem aGolfBagItem;
            InvenCoverItem aCoverItem;

            //장착중인 골프백 아이템을 먼저
            aGolfBagItem = Singleton<InvenManager>.Instance.GetEquipGolfBag();

            if (aGolfBagItem != null)
            {
                new UI_LockerGolfBagBtn2(this, "ios_btn_shoplist_normal", "ios_btn_shoplist_click",
                                      TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f,
                                      ConstEHeader.EHTYPE.EHTYPE_LOCKER_ITEM_CLICK, aGolfBagItem);

                ++nCount;
            }

            //그다음 장착중인 클럽
            aClubItem = Singleton<InvenManager>.Instance.GetEquipClub();

            if (aClubItem != null)
            {
                new UI_LockerClubBtn2(this, "ios_btn_shoplist_normal", "ios_btn_shoplist_click",
                                      TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f,
                                      ConstEHeader.EHTYPE.EHTYPE_LOCKER_ITEM_CLICK, aClubItem);

                ++nCount;
            }

            aCoverItem = Singleton<InvenManager>.Instance.GetEquipCover();

            if (aCoverItem != null)
            {
                new UI_LockerCoverBtn2(this, "ios_btn_shoplist_normal", "ios_btn_shoplist_click",
                                      TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f,
                                      ConstEHeader.EHTYPE.EHTYPE_LOCKER_ITEM_CLICK, aCoverItem);

                ++nCount;
            }

            //골프백 아이템들
            for (aGolfBagItem = Singleton<InvenManager>.Instance.GetFirstGolfBagItem(); aGolfBagItem != null; aGolfBagItem = Singleton<InvenManager>.Instance.GetNextGolfBagItem())
            {
                if (Singleton<InvenManager>.Instance.IsEquipGolfBag(aGolfBagItem.m_shInvenIndex) == false)
                {
                    new UI_LockerGolfBagBtn2(this, "ios_btn_shoplist_normal", "ios_btn_shoplist_click",
                                          TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f,
                                          ConstEHeader.EHTYPE.EHTYPE_LOCKER_ITEM_CLICK, aGolfBagItem);

                    ++nCount;
                }
            }

            //그다음 클럽아이템
            for (aClubItem = Singleton<InvenManager>.Instance.GetFirstClubItem(true); aClubItem != null; aClubItem = Singleton<InvenManager>.Instance.GetNextClubItem())
            {
                if (Singleton<InvenManager>.Instance.IsEquipClub(aClubItem.m_shInvenIndex) == false)
                {
                    new UI_LockerClubBtn2(this, "ios_btn_shoplist_normal", "ios_btn_shoplist_click",
                                          TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f,
                                          ConstEHeader.EHTYPE.EHTYPE_LOCKER_ITEM_CLICK, aClubItem);

                    ++nCount;
                }
            }

            for (aCoverItem = Singleton<InvenManager>.Instance.GetFirstCoverItem(); aCoverItem != null; aCoverItem = Singleton<InvenManager>.Instance.GetNextCoverItem())
            {
                if (Singleton<InvenManager>.Instance.IsEquipCover(aCoverItem.m_shInvenIndex) == false)
                {
                    new UI_LockerCoverBtn2(this, "ios_btn_shoplist_normal", "ios_btn_shoplist_click",
                                          TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f,
                                          ConstEHeader.EHTYPE.EHTYPE_LOCKER_ITEM_CLICK, aCoverItem);

                    ++nCount;
                }
            }

        }
        else if (GolfShopActionMgr.Instance.mSelectSlot.mSlotType == UI_Locker_Slot.LOCKER_SLOT_TYPE.LOCKER_SLOT_TYPE_COVER)
        {
            InvenClubItem aClubItem;
            InvenGolfBagItem aGolfBagItem;
            InvenCoverItem aCoverItem;

            aCoverItem = Singleton<InvenManager>.Instance.GetEquipCover();

            if (aCoverItem != null)
            {
                new UI_LockerCoverBtn2(this, "ios_btn_shoplist_normal", "ios_btn_shoplist_click",
                                       TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f,
                                       ConstEHeader.EHTYPE.EHTYPE_LOCKER_ITEM_CLICK, aCoverItem);

                ++nCount;
            }

            aGolfBagItem = Singleton<InvenManager>.Instance.GetEquipGolfBag();

            if (aGolfBagItem != null)
            {
                new UI_LockerGolfBagBtn2(this, "ios_btn_shoplist_normal", "ios_btn_shoplist_click",
                                      TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f,
                                      ConstEHeader.EHTYPE.EHTYPE_LOCKER_ITEM_CLICK, aGolfBagItem);

                ++nCount;
            }

            //그다음 장착중인 클럽
            aClubItem = Singleton<InvenManager>.Instance.GetEquipClub();

            if (aClubItem != null)
            {
                new UI_LockerClubBtn2(this, "ios_btn_shoplist_normal", "ios_btn_shoplist_click",
                                      TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f,
                                      ConstEHeader.EHTYPE.EHTYPE_LOCKER_ITEM_CLICK, aClubItem);

                ++nCount;
            }

            for (aCoverItem = Singleton<InvenManager>.Instance.GetFirstCoverItem(); aCoverItem != null; aCoverItem = Singleton<InvenManager>.Instance.GetNextCoverItem())
            {
                if (Singleton<InvenManager>.Instance.IsEquipCover(aCoverItem.m_shInvenIndex) == false)
                {
                    new UI_LockerCoverBtn2(this, "ios_btn_shoplist_normal", "ios_btn_shoplist_click",
                                          TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f,
                                          ConstEHeader.EHTYPE.EHTYPE_LOCKER_ITEM_CLICK, aCoverItem);

                    ++nCount;
                }
            }

            //그다음 골프백아이템들
            for (aGolfBagItem = Singleton<InvenManager>.Instance.GetFirstGolfBagItem(); aGolfBagItem != null; aGolfBagItem = Singleton<InvenManager>.Instance.GetNextGolfBagItem())
            {
                if (Singleton<InvenManager>.Instance.IsEquipGolfBag(aGolfBagItem.m_shInvenIndex) == false)
                {
                    new UI_LockerGolfBagBtn2(this, "ios_btn_shoplist_normal", "ios_btn_shoplist_click",
                                          TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f,
                                          ConstEHeader.EHTYPE.EHTYPE_LOCKER_ITEM_CLICK, aGolfBagItem);

                    ++nCount;
                }
            }

            //마지막으로 클럽아이템들
            for (aClubItem = Singleton<InvenManager>.Instance.GetFirstClubItem(true); aClubItem != null; aClubItem = Singleton<InvenManager>.Instance.GetNextClubItem())
            {
                if (Singleton<InvenManager>.Instance.IsEquipClub(aClubItem.m_shInvenIndex) == false)
                {
                    new UI_LockerClubBtn2(this, "ios_btn_shoplist_normal", "ios_btn_shoplist_click",
                                          TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f,
                                          ConstEHeader.EHTYPE.EHTYPE_LOCKER_ITEM_CLICK, aClubItem);

                    ++nCount;
                }
            }
        }

        // Same padding as in MakeChildSub. For example, 4 items and a maximum of 10 give 6 empty
        // bars, then the expansion button.
        Singleton<LockerFunctionsManager>.Instance.m_nLockerButtonCount = nCount;
        for (int i = nCount; i < Singleton<InvenManager>.Instance.GetClubMaxInventoryCount(); ++i)
        {
            new UI_LockerClubBtn2(this, "ios_btn_shoplist_normal", "ios_btn_shoplist_click",
                                  TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f,
                                  ConstEHeader.EHTYPE.EHTYPE_LOCKER_ITEM_CLICK, null);
        }

        new UI_LockerInvenExpansion(this, "ios_btn_shoplist_plus_normal", "ios_btn_shoplist_plus_click",
                                    TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f);
                       
        /////////////////////Scroll Item Update//////////////////
        if (mChildren.Count != 0)
        {
            UI_LockerItemListBtn2 aUILockerItemListBtn2 = mChildren[0] as UI_LockerItemListBtn2;

            if (aUILockerItemListBtn2 != null && aUILockerItemListBtn2.mInvenItem != null)
            {
                if ((GolfShopActionMgr.Instance.mSelectSlot.mSlotType == UI_Locker_Slot.LOCKER_SLOT_TYPE.LOCKER_SLOT_TYPE_CLUB
                     && aUILockerItemListBtn2.mItemType == gs.ITEM_TYPE.EQUIP_CLUB)
                    ||
                    (GolfShopActionMgr.Instance.mSelectSlot.mSlotType == UI_Locker_Slot.LOCKER_SLOT_TYPE.LOCKER_SLOT_TYPE_COVER
                     && aUILockerItemListBtn2.mItemType == gs.ITEM_TYPE.EQUIP_COVER)
                    ||
                    (GolfShopActionMgr.Instance.mSelectSlot.mSlotType == UI_Locker_Slot.LOCKER_SLOT_TYPE.LOCKER_SLOT_TYPE_GOLFBAG
                     && aUILockerItemListBtn2.mItemType == gs.ITEM_TYPE.EQUIP_GOLFBAG))
                {
                    aUILockerItemListBtn2.onTouchUp_1(new Vector2(mRect.x, mRect.y));
                }
                else if (GolfShopActionMgr.Instance.mLockerRightBorder.mItem != null)
                {
                    CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.MESSAGEBOX, "NotMoveLeft");
                }
            }
        }
       
        ///////////////////////////////////////////////////////////

        return true;
    }


    /// <summary>
    /// Takes the number of real item buttons already created and adds the same tail used elsewhere:
    /// it publishes the count, pads with empty club buttons up to the maximum, then adds the
    /// expansion button. Passing a count at or above the maximum yields only the expansion button.
    /// </summary>
    public void EmptyBarCreate(int aCount)
    {
        Singleton<LockerFunctionsManager>.Instance.m_nLockerButtonCount = aCount;
        for (int i = aCount; i < Singleton<InvenManager>.Instance.GetClubMaxInventoryCount(); ++i)
        {
            new UI_LockerClubBtn2(this, "ios_btn_shoplist_normal", "ios_btn_shoplist_click",
                                  TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f,
                                  ConstEHeader.EHTYPE.EHTYPE_LOCKER_ITEM_CLICK, null);
        }

        new UI_LockerInvenExpansion(this, "ios_btn_shoplist_plus_normal", "ios_btn_shoplist_plus_click",
                                    TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f);
    }

    /// <summary>
    /// Converts a raw cover record into a SortingItemInfo snapshot for sorting. Each of the first
    /// three options has its currentIndex mapped to a compose grade. This requires the record's
    /// option array and m_iOptionGrade to have at least three entries. The inventory index is kept
    /// so the live item can be looked up again later.
    /// </summary>
    public SortingItemInfo SetSortingItemInfo(CORVERITEM aCORVERITEM)
    {
        SortingItemInfo aCoverInfo = new SortingItemInfo();

        for (int i = 0; i < 3; ++i)
        {
            int nIndex = aCORVERITEM.option[i].currentIndex;

            int nGrade = EnchantManager.Instance.GetComposeGrade(eITEM_TYPE.EQUIP_COVER, nIndex);

            aCoverInfo.m_iOptionGrade[i] = nGrade;
        }
        aCoverInfo.m_eItemType = eITEM_TYPE.EQUIP_COVER;
        aCoverInfo.m_enchantInfo = aCORVERITEM.enchantInfo;

        // Covers pass true for the cover flag to the max-stat calculation. The club and golf bag
        // versions pass false.
        aCoverInfo.m_nMaxStat = CalulateMaxStatSum(aCORVERITEM.enchantInfo.abt, true);

        aCoverInfo.m_btEquipPos = aCORVERITEM.equipPos;
        aCoverInfo.m_btInventoryIndex = aCORVERITEM.inventoryIndex;
        aCoverInfo.m_nItemId = aCORVERITEM.itemId;
        aCoverInfo.m_btItemRank = aCORVERITEM.itemRank;

        return aCoverInfo;
    }

    /// <summary>
    /// Same conversion for a club record: option grades come from the club compose table, and the
    /// max stat is computed with the cover flag false.
    /// </summary>
    public SortingItemInfo SetSortingItemInfo(CLUBITEM aCLUBITEM)
    {
        SortingItemInfo aClubInfo = new SortingItemInfo();

        for (int i = 0; i < 3; ++i)
        {
            int nIndex = aCLUBITEM.option[i].currentIndex;

            int nGrade = EnchantManager.Instance.GetComposeGrade(eITEM_TYPE.EQUIP_CLUB, nIndex);

            aClubInfo.m_iOptionGrade[i] = nGrade;
        }
        aClubInfo.m_eItemType = eITEM_TYPE.EQUIP_CLUB;
        aClubInfo.m_enchantInfo = aCLUBITEM.enchantInfo;

        aClubInfo.m_nMaxStat = CalulateMaxStatSum(aCLUBITEM.enchantInfo.abt, false);


        aClubInfo.m_btEquipPos = aCLUBITEM.equipPos;
        aClubInfo.m_btInventoryIndex = aCLUBITEM.inventoryIndex;
        aClubInfo.m_nItemId = aCLUBITEM.itemId;
        aClubInfo.m_btItemRank = aCLUBITEM.itemRank;

        return aClubInfo;
    }

    /// <summary>
    /// Same conversion for a golf bag record, using the golf bag compose table and the cover flag
    /// false.
    /// </summary>
    public SortingItemInfo SetSortingItemInfo(GOLFBAGITEM aGOLFBAGITEM)
    {
        SortingItemInfo aGolfBagInfo = new SortingItemInfo();

        for (int i = 0; i < 3; ++i)
        {
            int nIndex = aGOLFBAGITEM.option[i].currentIndex;

            int nGrade = EnchantManager.Instance.GetComposeGrade(eITEM_TYPE.EQUIP_GOLFBAG, nIndex);

            aGolfBagInfo.m_iOptionGrade[i] = nGrade;
        }
        aGolfBagInfo.m_eItemType = eITEM_TYPE.EQUIP_GOLFBAG;
        aGolfBagInfo.m_enchantInfo = aGOLFBAGITEM.enchantInfo;

        aGolfBagInfo.m_nMaxStat = CalulateMaxStatSum(aGOLFBAGITEM.enchantInfo.abt, false);

        aGolfBagInfo.m_btEquipPos = aGOLFBAGITEM.equipPos;
        aGolfBagInfo.m_btInventoryIndex = aGOLFBAGITEM.inventoryIndex;
        aGolfBagInfo.m_nItemId = aGOLFBAGITEM.itemId;
        aGolfBagInfo.m_btItemRank = aGOLFBAGITEM.itemRank;

        return aGolfBagInfo;
    }

    /// <summary>
    /// Rebuilds both snapshot lists from the current inventory. It must run before any sort,
    /// CreateSortedUI or SetLockedItemList, because those read only these lists.
    /// </summary>
    public void MakeInvenItemBaseList()
    {

        // The equipped list is filled in the order cover, club, golf bag. Missing equipped items
        // are simply left out, so the list holds zero to three entries.
        m_ListEquipItemInfo.Clear();


        InvenGolfBagItem aGolfBag = Singleton<InvenManager>.Instance.GetEquipGolfBag();
        InvenCoverItem aCover = Singleton<InvenManager>.Instance.GetEquipCover();
        InvenClubItem aClub = Singleton<InvenManager>.Instance.GetEquipClub();

        if (aCover != null)
        {
            SortingItemInfo Info = SetSortingItemInfo(aCover.m_Inven);
            m_ListEquipItemInfo.Add(Info);
        }

        if (aClub != null)
        {
            SortingItemInfo Info = SetSortingItemInfo(aClub.m_Inven);
            m_ListEquipItemInfo.Add(Info);
        }

        if (aGolfBag != null)
        {
            SortingItemInfo Info = SetSortingItemInfo(aGolfBag.m_Inven);
            m_ListEquipItemInfo.Add(Info);
        }


        ///////////////////////////////////////////////
        m_ListItemInfo.Clear();



        // Starts all three category walks together. The loop below takes them in lockstep.
        aGolfBag = Singleton<InvenManager>.Instance.GetFirstGolfBagItem();
        aCover = Singleton<InvenManager>.Instance.GetFirstCoverItem();
        aClub = Singleton<InvenManager>.Instance.GetFirstClubItem(true);

        // Each pass adds at most one unequipped cover, club and golf bag, then advances all three
        // walks. The loop ends once all three are exhausted. For example, 2 covers, 3 clubs and no
        // bags give cover1, club1, cover2, club2, club3. Because List.Sort is not stable, items
        // that tie under the sorter may not keep this order.
        while (!(aGolfBag == null && aCover == null && aClub == null))
        {
            if (aCover != null)
            {
                if (Singleton<InvenManager>.Instance.IsEquipCover(aCover.m_shInvenIndex) == false)
                {
                    SortingItemInfo Info = SetSortingItemInfo(aCover.m_Inven);
                    m_ListItemInfo.Add(Info);

                }
            }

            if (aClub != null)
            {
                if (Singleton<InvenManager>.Instance.IsEquipClub(aClub.m_shInvenIndex) == false)
                {
                    SortingItemInfo Info = SetSortingItemInfo(aClub.m_Inven);
                    m_ListItemInfo.Add(Info);

                }
            }

            if (aGolfBag != null)
            {

                if (Singleton<InvenManager>.Instance.IsEquipGolfBag(aGolfBag.m_shInvenIndex) == false)
                {

                    SortingItemInfo Info = SetSortingItemInfo(aGolfBag.m_Inven);
                    m_ListItemInfo.Add(Info);

                }
            }
            aCover = Singleton<InvenManager>.Instance.GetNextCoverItem();
            aClub = Singleton<InvenManager>.Instance.GetNextClubItem();
            aGolfBag = Singleton<InvenManager>.Instance.GetNextGolfBagItem();
        }
    }

    /// <summary>
    /// Creates buttons from the snapshot lists, equipped entries first, then unequipped ones in
    /// their current, possibly sorted, order. Each entry's live item is looked up again by its
    /// stored inventory index and category. The return value is the number of buttons made, which
    /// is the input EmptyBarCreate expects.
    /// </summary>
    public int CreateSortedUI()
    {
        int nBtnCnt = 0;

        for (int i = 0; i < m_ListEquipItemInfo.Count; ++i)
        {
            if (m_ListEquipItemInfo[i].m_eItemType == eITEM_TYPE.EQUIP_CLUB)
            {
                InvenClubItem aClubItem = Singleton<InvenManager>.Instance.GetClubItem(m_ListEquipItemInfo[i].m_btInventoryIndex);
                new UI_LockerClubBtn2(this, "ios_btn_shoplist_normal", "ios_btn_shoplist_click",
                                      TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f,
                                      ConstEHeader.EHTYPE.EHTYPE_LOCKER_ITEM_CLICK, aClubItem);

                ++nBtnCnt;
            }
            else if (m_ListEquipItemInfo[i].m_eItemType == eITEM_TYPE.EQUIP_COVER)
            {
                InvenCoverItem aCoverItem = Singleton<InvenManager>.Instance.GetCoverItem(m_ListEquipItemInfo[i].m_btInventoryIndex);
                new UI_LockerCoverBtn2(this, "ios_btn_shoplist_normal", "ios_btn_shoplist_click",
                                      TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f,
                                      ConstEHeader.EHTYPE.EHTYPE_LOCKER_ITEM_CLICK, aCoverItem);

                ++nBtnCnt;
            }
            else if (m_ListEquipItemInfo[i].m_eItemType == eITEM_TYPE.EQUIP_GOLFBAG)
            {
                InvenGolfBagItem aGolfBagItem = Singleton<InvenManager>.Instance.GetGolfBagItem(m_ListEquipItemInfo[i].m_btInventoryIndex);
                new UI_LockerGolfBagBtn2(this, "ios_btn_shoplist_normal", "ios_btn_shoplist_click",
                                      TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f,
                                      ConstEHeader.EHTYPE.EHTYPE_LOCKER_ITEM_CLICK, aGolfBagItem);

                ++nBtnCnt;
            }

        }

        for (int i = 0; i < m_ListItemInfo.Count; ++i)
        {
            if (m_ListItemInfo[i].m_eItemType == eITEM_TYPE.EQUIP_CLUB)
            {
                InvenClubItem aClubItem = Singleton<InvenManager>.Instance.GetClubItem(m_ListItemInfo[i].m_btInventoryIndex);
                new UI_LockerClubBtn2(this, "ios_btn_shoplist_normal", "ios_btn_shoplist_click",
                                      TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f,
                                      ConstEHeader.EHTYPE.EHTYPE_LOCKER_ITEM_CLICK, aClubItem);

                ++nBtnCnt;
            }
            else if (m_ListItemInfo[i].m_eItemType == eITEM_TYPE.EQUIP_COVER)
            {
                InvenCoverItem aCoverItem = Singleton<InvenManager>.Instance.GetCoverItem(m_ListItemInfo[i].m_btInventoryIndex);
                new UI_LockerCoverBtn2(this, "ios_btn_shoplist_normal", "ios_btn_shoplist_click",
                                      TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f,
                                      ConstEHeader.EHTYPE.EHTYPE_LOCKER_ITEM_CLICK, aCoverItem);

                ++nBtnCnt;
            }
            else if (m_ListItemInfo[i].m_eItemType == eITEM_TYPE.EQUIP_GOLFBAG)
            {
                InvenGolfBagItem aGolfBagItem = Singleton<InvenManager>.Instance.GetGolfBagItem(m_ListItemInfo[i].m_btInventoryIndex);
                new UI_LockerGolfBagBtn2(this, "ios_btn_shoplist_normal", "ios_btn_shoplist_click",
                                      TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f,
                                      ConstEHeader.EHTYPE.EHTYPE_LOCKER_ITEM_CLICK, aGolfBagItem);

                ++nBtnCnt;
            }

        }

        return nBtnCnt;
    }





    /// <summary>
    /// Registers the lock state of every item in both snapshot lists with LockerFunctionsManager.
    /// An itemLock of 0 maps to NOT_LOCK and any other value maps to LOCK. Entries whose lookup
    /// returns null are skipped. Unequipped items are registered before equipped ones.
    /// </summary>
    public void SetLockedItemList()
    {
        InvenClubItem aClubItem = null;
        InvenCoverItem aCoverItem = null;
        InvenGolfBagItem aGolfBagItem = null;

        eITEM_LOCK eItem_Lock = eITEM_LOCK.NOT_LOCK;

        for (int i = 0; i < m_ListItemInfo.Count; ++i)
        {
        
            if (m_ListItemInfo[i].m_eItemType == eITEM_TYPE.EQUIP_CLUB)
            {
                aClubItem = Singleton<InvenManager>.Instance.GetClubItem(m_ListItemInfo[i].m_btInventoryIndex);
                if (aClubItem != null)
                {
                    if (aClubItem.m_Inven.itemLock == 0)
                    {
                        eItem_Lock = eITEM_LOCK.NOT_LOCK;
                    }
                    else
                    {
                        eItem_Lock = eITEM_LOCK.LOCK;
                    }
                    Singleton<LockerFunctionsManager>.Instance.AddLockingInventoryIndex(aClubItem.m_shInvenIndex, eITEM_TYPE.EQUIP_CLUB, eItem_Lock);
                }
              
            }
            else if (m_ListItemInfo[i].m_eItemType == eITEM_TYPE.EQUIP_COVER)
            {
                aCoverItem = Singleton<InvenManager>.Instance.GetCoverItem(m_ListItemInfo[i].m_btInventoryIndex);
                if (aCoverItem != null)
                {
                    if (aCoverItem.m_Inven.itemLock == 0)
                    {
                        eItem_Lock = eITEM_LOCK.NOT_LOCK;
                    }
                    else
                    {
                        eItem_Lock = eITEM_LOCK.LOCK;
                    }
                    Singleton<LockerFunctionsManager>.Instance.AddLockingInventoryIndex(aCoverItem.m_shInvenIndex, eITEM_TYPE.EQUIP_COVER, eItem_Lock);
                }
                
            }
            else if (m_ListItemInfo[i].m_eItemType == eITEM_TYPE.EQUIP_GOLFBAG)
            {
                aGolfBagItem = Singleton<InvenManager>.Instance.GetGolfBagItem(m_ListItemInfo[i].m_btInventoryIndex);
                if (aGolfBagItem != null)
                {
                    if (aGolfBagItem.m_Inven.itemLock == 0)
                    {
                        eItem_Lock = eITEM_LOCK.NOT_LOCK;
                    }
                    else
                    {
                        eItem_Lock = eITEM_LOCK.LOCK;
                    }
                    Singleton<LockerFunctionsManager>.Instance.AddLockingInventoryIndex(aGolfBagItem.m_shInvenIndex, eITEM_TYPE.EQUIP_GOLFBAG, eItem_Lock);
                }
                
            }
        }

        // Equipped items are registered with the same rule, so locks on worn items are tracked
        // too.
        for (int i = 0; i < m_ListEquipItemInfo.Count; ++i)
        {
            if (m_ListEquipItemInfo[i].m_eItemType == eITEM_TYPE.EQUIP_CLUB)
            {
                aClubItem = Singleton<InvenManager>.Instance.GetClubItem(m_ListEquipItemInfo[i].m_btInventoryIndex);
                if (aClubItem != null)
                {
                    if (aClubItem.m_Inven.itemLock == 0)
                    {
                        eItem_Lock = eITEM_LOCK.NOT_LOCK;
                    }
                    else
                    {
                        eItem_Lock = eITEM_LOCK.LOCK;
                    }
                    Singleton<LockerFunctionsManager>.Instance.AddLockingInventoryIndex(aClubItem.m_shInvenIndex, eITEM_TYPE.EQUIP_CLUB, eItem_Lock);
                }
              
            }

            else if (m_ListEquipItemInfo[i].m_eItemType == eITEM_TYPE.EQUIP_COVER)
            {
                aCoverItem = Singleton<InvenManager>.Instance.GetCoverItem(m_ListEquipItemInfo[i].m_btInventoryIndex);
                if (aCoverItem != null)
                {
                    if (aCoverItem.m_Inven.itemLock == 0)
                    {
                        eItem_Lock = eITEM_LOCK.NOT_LOCK;
                    }
                    else
                    {
                        eItem_Lock = eITEM_LOCK.LOCK;
                    }
                    Singleton<LockerFunctionsManager>.Instance.AddLockingInventoryIndex(aCoverItem.m_shInvenIndex, eITEM_TYPE.EQUIP_COVER, eItem_Lock);
                }
                
            }

            else if (m_ListEquipItemInfo[i].m_eItemType == eITEM_TYPE.EQUIP_GOLFBAG)
            {
                aGolfBagItem = Singleton<InvenManager>.Instance.GetGolfBagItem(m_ListEquipItemInfo[i].m_btInventoryIndex);
                if (aGolfBagItem != null)
                {
                    if (aGolfBagItem.m_Inven.itemLock == 0)
                    {
                        eItem_Lock = eITEM_LOCK.NOT_LOCK;
                    }
                    else
                    {
                        eItem_Lock = eITEM_LOCK.LOCK;
                    }
                    Singleton<LockerFunctionsManager>.Instance.AddLockingInventoryIndex(aGolfBagItem.m_shInvenIndex, eITEM_TYPE.EQUIP_GOLFBAG, eItem_Lock);
                }
                
            }
        }
    }

    public override void SORT_ITEM_GRADE(eSortOption aSortOption)
    {
        // The base handler runs first, and then the list is rebuilt here. Every SORT_* override
        // follows the same order: snapshot, sort the unequipped list only, create item buttons,
        // then pad with empty bars. The overrides differ only in the sort type given to
        // LockerItemSorter.
        base.SORT_ITEM_GRADE(aSortOption);

        MakeInvenItemBaseList();
        LockerItemSorter aLockerItemSorter = new LockerItemSorter();
        aLockerItemSorter.m_eSortOption = aSortOption;
        aLockerItemSorter.m_eSortType = eSortType.ITEM_GRADE;
        // Only the unequipped list is sorted, so equipped items stay at the top whatever the sort
        // option.
        m_ListItemInfo.Sort(aLockerItemSorter);
        int nBtnCnt = CreateSortedUI();
        EmptyBarCreate(nBtnCnt);
    }

    public override void SORT_ENCHANT_LEVEL(eSortOption aSortOption)
    {
        base.SORT_ENCHANT_LEVEL(aSortOption);

        // Same sequence as the grade sort, but keyed on enchant level.
        MakeInvenItemBaseList();
        LockerItemSorter aLockerItemSorter = new LockerItemSorter();
        aLockerItemSorter.m_eSortOption = aSortOption;
        aLockerItemSorter.m_eSortType = eSortType.ENCHANT_LEVEL;
        m_ListItemInfo.Sort(aLockerItemSorter);
        int nBtnCnt = CreateSortedUI();
        EmptyBarCreate(nBtnCnt);
    }

    public override void SORT_OPTION_GRADE(eSortOption aSortOption)
    {
        base.SORT_OPTION_GRADE(aSortOption);

        // Same sequence, keyed on option grade. The three option grades were filled in by
        // SetSortingItemInfo.
        MakeInvenItemBaseList();
        LockerItemSorter aLockerItemSorter = new LockerItemSorter();
        aLockerItemSorter.m_eSortOption = aSortOption;
        aLockerItemSorter.m_eSortType = eSortType.OPTION_GRADE;
        m_ListItemInfo.Sort(aLockerItemSorter);
        int nBtnCnt = CreateSortedUI();
        EmptyBarCreate(nBtnCnt);
    }

    public override void SORT_ITEM_SKILLPOINT(eSortOption aSortOption)
    {
        base.SORT_ITEM_SKILLPOINT(aSortOption);

        // Same sequence, keyed on skill point.
        MakeInvenItemBaseList();
        LockerItemSorter aLockerItemSorter = new LockerItemSorter();
        aLockerItemSorter.m_eSortOption = aSortOption;
        aLockerItemSorter.m_eSortType = eSortType.ITEM_SKILLPOINT;
        m_ListItemInfo.Sort(aLockerItemSorter);
        int nBtnCnt = CreateSortedUI();
        EmptyBarCreate(nBtnCnt);
    }

    public override void SORT_ITEM_MAX_STAT(eSortOption aSortOption)
    {
        base.SORT_ITEM_MAX_STAT(aSortOption);

        // Same sequence, keyed on the max stat sum that CalulateMaxStatSum stored in each
        // snapshot.
        MakeInvenItemBaseList();
        LockerItemSorter aLockerItemSorter = new LockerItemSorter();
        aLockerItemSorter.m_eSortOption = aSortOption;
        aLockerItemSorter.m_eSortType = eSortType.ITEM_MAX_STAT;
        m_ListItemInfo.Sort(aLockerItemSorter);
        int nBtnCnt = CreateSortedUI();
        EmptyBarCreate(nBtnCnt);
    }

    /// <summary>
    /// Reads four ability values from aAbt, so the array needs at least four entries. Index 2 is
    /// passed as Iron1 and index 1 as Iron9, which means the call's argument order differs from the
    /// array order. The ability array returned by ItemManager is then summed. For example, a
    /// returned {12, 15, 9, 20} gives 56.
    /// </summary>
    public int CalulateMaxStatSum(short[] aAbt, bool aCover = false)
    {
        int Driving = aAbt[0];
        int Iron1 = aAbt[2];
        int Iron9 = aAbt[1];
        int Putting = aAbt[3];

        int[] aAvilities = ItemManager.Instance.GetMaxEnchantAblilty(Driving, Iron1, Iron9, Putting, aCover);

        int SumAvility = 0;
        for (int i = 0; i < aAvilities.Length; ++i)
        {
            SumAvility += aAvilities[i];
        }

        return SumAvility;
    }

    /// <summary>
    /// Adds the three values in int arithmetic. For example, 5, 7 and 3 give 15. In C#'s default
    /// unchecked context, a sum past int.MaxValue wraps around instead of throwing.
    /// </summary>
    public int CalulateSkillPoint(int aSkillPoint1, int aSkillPoint2, int aSkillPoint3)
    {
        int nSumSkillPoint = 0;

        nSumSkillPoint += aSkillPoint1;
        nSumSkillPoint += aSkillPoint2;
        nSumSkillPoint += aSkillPoint3;

        return nSumSkillPoint;
    }
}
