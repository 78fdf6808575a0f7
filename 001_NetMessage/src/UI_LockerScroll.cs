using System.Collections.Generic;
using UnityEngine;
using NetMessage;

/// <summary>
/// List of a locker tab (clubs, fashion, use items, storage): the rows are the children, made by
/// MakeChild or by a SORT_* method (LockerFunctionsManager's sort panel calls them by name, so
/// every sort key has one, taking the eSortOption). A SORT_* of the base clears the rows and
/// puts the list back to its top; the tabs then make their rows in that order.
/// </summary>
public class UI_LockerScroll : UI_ShopScroll
{
    public enum eLOCKER_TYPE
    {
        eClub,
        eFashion,
        eUse,
        eEtc,
    }

    protected eLOCKER_TYPE mType = eLOCKER_TYPE.eClub;
    protected int mMaxItemCount;
    protected TexInfo mCountBG;

    public UI_LockerScroll(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey)
        : base(parent, alignOpt, marginx, marginy, sizex, sizey)
    {
        GolfShopActionMgr.Instance.ScrollY = this;
    }

    public eLOCKER_TYPE LockerType
    {
        get { return mType; }
    }

    /// <summary>Makes the rows of the tab in its default order.</summary>
    protected virtual void MakeChild()
    {
    }

    /// <summary>Rebuilds the rows from the inventory (after an answer changed it).</summary>
    public override void Refresh()
    {
        ClearRows();
        MakeChild();
        base.Refresh();
    }

    /// <summary>Destroys the rows and puts the list at its top.</summary>
    protected void ClearRows()
    {
        for (int i = mChildren.Count - 1; i >= 0; --i)
        {
            mChildren[i].DestroyCtrl(false);
        }
        mStartY = 0f;
        mDragDist = 0f;
        AlignChild();
        ResetScrolledControl();
    }

    /// <summary>Rows of the kind of the selected equip slot first; false when no slot is selected.</summary>
    public virtual bool SortEquip()
    {
        if (GolfShopActionMgr.Instance.mSelectSlot == null)
        {
            return false;
        }
        ClearRows();
        return true;
    }

    /// <summary>The default order, unequipped rows after equipped ones.</summary>
    public virtual bool SortNotEquip()
    {
        ClearRows();
        MakeChild();
        return true;
    }

    public virtual void SORT_ITEM_GRADE(eSortOption aSortOption)
    {
        ClearRows();
    }

    public virtual void SORT_ENCHANT_LEVEL(eSortOption aSortOption)
    {
        ClearRows();
    }

    public virtual void SORT_OPTION_GRADE(eSortOption aSortOption)
    {
        ClearRows();
    }

    public virtual void SORT_ITEM_SKILLPOINT(eSortOption aSortOption)
    {
        ClearRows();
    }

    public virtual void SORT_ITEM_COUNT(eSortOption aSortOption)
    {
        ClearRows();
    }

    public virtual void SORT_ITEM_MAX_STAT(eSortOption aSortOption)
    {
        ClearRows();
    }

    /// <summary>"count / capacity" under the list.</summary>
    protected void DrawCount(int now, int max)
    {
        float scale = TextureMgr.Instance.SCALE;
        TextureMgr.Instance.DrawFont("font20", mRect.xMax - 60f * scale, mRect.yMax + 16f * scale, now.ToString(), Color.white, TextureMgr.AlignOPT.RIGHT_MID);
        TextureMgr.Instance.DrawFont("font20", mRect.xMax - 55f * scale, mRect.yMax + 16f * scale, "/ " + max, new Color(1f, 0.6f, 0f), TextureMgr.AlignOPT.LEFT_MID);
    }
}

/// <summary>
/// Fashion tab: one row per fashion set of the player's character, the sets the player owns
/// first (the equipped set on top), then the others (sold in the shop).
/// </summary>
public class UI_LockerFashionScroll2 : UI_LockerScroll
{
    public UI_LockerFashionScroll2(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey)
        : base(parent, alignOpt, marginx, marginy, sizex, sizey)
    {
        mType = eLOCKER_TYPE.eFashion;
        MakeChild();
    }

    /// <summary>The sets of the player's character: owned ones first, the equipped one on top.</summary>
    public static List<FashionSet> GetSets(LockerFashionSetSorter sorter)
    {
        List<FashionSet> sets = new List<FashionSet>();
        FashionSetManager mgr = Singleton<FashionSetManager>.Instance;
        for (FashionSet set = mgr.GetFirstSet(); set != null; set = mgr.GetNextSet())
        {
            sets.Add(set);
        }
        if (sorter != null)
        {
            sets.Sort(sorter);
        }
        return sets;
    }

    private void MakeRows(LockerFashionSetSorter sorter)
    {
        foreach (FashionSet set in GetSets(sorter))
        {
            InvenFashionItem owned = Singleton<InvenManager>.Instance.ContainsFashionSet(set.m_iID) ? new InvenFashionItem((ushort)set.m_iID) : null;
            new UI_LockerFashionBtn2(this, "ios_btn_shoplist_normal", "ios_btn_shoplist_click", TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f,
                ConstEHeader.EHTYPE.EHTYPE_LOCKER_ITEM_CLICK, set, owned);
        }
        if (mChildren.Count > 0)
        {
            UI_LockerFashionBtn2 first = mChildren[0] as UI_LockerFashionBtn2;
            if (first != null)
            {
                first.Select();
            }
        }
    }

    protected override void MakeChild()
    {
        MakeRows(new LockerFashionSetSorter());
    }

    public override void SORT_ITEM_GRADE(eSortOption aSortOption)
    {
        base.SORT_ITEM_GRADE(aSortOption);
        MakeRows(new LockerFashionSetSorter { m_eSortOption = aSortOption, m_eSortType = eSortType.ITEM_GRADE });
    }

    public override void SORT_ENCHANT_LEVEL(eSortOption aSortOption)
    {
        base.SORT_ENCHANT_LEVEL(aSortOption);
        MakeChild();
    }

    public override void SORT_OPTION_GRADE(eSortOption aSortOption)
    {
        base.SORT_OPTION_GRADE(aSortOption);
        MakeChild();
    }

    public override void SORT_ITEM_SKILLPOINT(eSortOption aSortOption)
    {
        base.SORT_ITEM_SKILLPOINT(aSortOption);
        MakeChild();
    }

    public override void SORT_ITEM_COUNT(eSortOption aSortOption)
    {
        base.SORT_ITEM_COUNT(aSortOption);
        MakeChild();
    }

    public override void SORT_ITEM_MAX_STAT(eSortOption aSortOption)
    {
        base.SORT_ITEM_MAX_STAT(aSortOption);
        MakeRows(new LockerFashionSetSorter { m_eSortOption = aSortOption, m_eSortType = eSortType.ITEM_MAX_STAT });
    }

    public override void DrawIgnoreClip()
    {
        base.DrawIgnoreClip();
        DrawCount(Singleton<InvenManager>.Instance.GetFashionItemCount(), Singleton<FashionSetManager>.Instance.GetFashionSetCount());
    }
}

/// <summary>
/// Order of the fashion tab: owned before not owned, the equipped set first; within each, by the
/// sort key (grade of the set's first item, or its ability points), then by set id.
/// </summary>
public class LockerFashionSetSorter : IComparer<FashionSet>
{
    public eSortOption m_eSortOption = eSortOption.DSC;
    public eSortType m_eSortType = eSortType.ITEM_GRADE;

    public int Compare(FashionSet a, FashionSet b)
    {
        if (a == b) return 0;
        if (a == null) return 1;
        if (b == null) return -1;

        InvenManager inven = Singleton<InvenManager>.Instance;
        bool equipA = inven.IsEquipFashion((ushort)a.m_iID);
        bool equipB = inven.IsEquipFashion((ushort)b.m_iID);
        if (equipA != equipB) return equipA ? -1 : 1;

        bool ownA = inven.ContainsFashionSet(a.m_iID);
        bool ownB = inven.ContainsFashionSet(b.m_iID);
        if (ownA != ownB) return ownA ? -1 : 1;

        int va = GetValue(a);
        int vb = GetValue(b);
        if (va != vb)
        {
            int asc = va < vb ? -1 : 1;
            return m_eSortOption == eSortOption.DSC ? -asc : asc;
        }
        return a.m_iID.CompareTo(b.m_iID);
    }

    private int GetValue(FashionSet set)
    {
        if (m_eSortType == eSortType.ITEM_MAX_STAT)
        {
            return set.m_iAbtPoint;
        }
        ItemFashion first = set.GetItemByFashionType(0);
        return first == null ? 0 : (int)first.m_eItemGrade;
    }
}

/// <summary>
/// Storage tab: the useful storage items (boxes, tickets, gifts) with their counts, then empty
/// rows; ITEM_COUNT sorts by count, the other keys by grade.
/// </summary>
public class UI_LockerETCScroll2 : UI_LockerScroll
{
    public UI_LockerETCScroll2(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey)
        : base(parent, alignOpt, marginx, marginy, sizex, sizey)
    {
        mType = eLOCKER_TYPE.eEtc;
        MakeChild();
    }

    private void MakeRows(System.Comparison<InvenEtcItem> order)
    {
        List<InvenEtcItem> items = Singleton<InvenManager>.Instance.GetUsefulEtcItemList_forInven();
        if (order != null)
        {
            items.Sort(order);
        }
        int index = 0;
        foreach (InvenEtcItem item in items)
        {
            new UI_LockerEtcBtn2(this, "ios_btn_shoplist_normal", "ios_btn_shoplist_click", TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f,
                ConstEHeader.EHTYPE.EHTYPE_LOCKER_ITEM_CLICK, item, index++);
        }
        if (mChildren.Count > 0)
        {
            UI_LockerEtcBtn2 first = mChildren[0] as UI_LockerEtcBtn2;
            if (first != null && first.mInvenItem != null)
            {
                first.Select();
            }
        }
    }

    private static int Grade(InvenEtcItem item)
    {
        return item.m_ItemBase == null ? 0 : (int)item.m_ItemBase.m_eItemGrade;
    }

    protected override void MakeChild()
    {
        MakeRows(null);
    }

    public override void SORT_ITEM_GRADE(eSortOption aSortOption)
    {
        base.SORT_ITEM_GRADE(aSortOption);
        int sign = aSortOption == eSortOption.DSC ? -1 : 1;
        MakeRows((a, b) => sign * Grade(a).CompareTo(Grade(b)));
    }

    public override void SORT_ITEM_COUNT(eSortOption aSortOption)
    {
        base.SORT_ITEM_COUNT(aSortOption);
        int sign = aSortOption == eSortOption.DSC ? -1 : 1;
        MakeRows((a, b) => sign * a.m_Inven.itemCount.CompareTo(b.m_Inven.itemCount));
    }

    public override void SORT_ENCHANT_LEVEL(eSortOption aSortOption)
    {
        SORT_ITEM_GRADE(aSortOption);
    }

    public override void SORT_OPTION_GRADE(eSortOption aSortOption)
    {
        SORT_ITEM_GRADE(aSortOption);
    }

    public override void SORT_ITEM_SKILLPOINT(eSortOption aSortOption)
    {
        SORT_ITEM_GRADE(aSortOption);
    }

    public override void SORT_ITEM_MAX_STAT(eSortOption aSortOption)
    {
        SORT_ITEM_GRADE(aSortOption);
    }

    public override void DrawIgnoreClip()
    {
        base.DrawIgnoreClip();
        DrawCount(Singleton<InvenManager>.Instance.GetEtcItemCount(), Singleton<InvenManager>.Instance.GetEtcItemCount());
    }
}
