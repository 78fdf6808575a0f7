using UnityEngine;

/// <summary>
/// A box of the lucky box shop's list (ChanceShopBase): its name and its first price, or its second
/// (DROPSERIES_COST_TYPE02) on the box's second button; a tap opens it with that cost (ChanceShopBase.OnClickDraw).
/// </summary>
public class UI_ChanceDropTypeBtn : UI_Chance_Floor2
{
    private int m_nIndex;
    private bool m_bSecondCost;

    public UI_ChanceDropTypeBtn(ChanceShopBase parent, int index, ChanceDropType drop, bool secondCost)
        : base(parent, Singleton<LocalizedMgr>.Instance.GetLocalText(drop.m_strTypeKeyName),
              string.Format("{0} {1}", secondCost ? drop.m_strCostType2 : drop.m_strCostType, Singleton<ChanceShopDataManager>.Instance.GetCostItemCount(secondCost ? drop.m_eCostType2 : drop.m_eCostType, drop)),
              0f, 0f, true)
    {
        m_nIndex = index;
        m_bSecondCost = secondCost;
    }

    public override void ClickAction()
    {
        base.ClickAction();
        ((ChanceShopBase)mParentControl).OnClickDraw(m_nIndex, m_bSecondCost);
    }
}
