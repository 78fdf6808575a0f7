using UnityEngine;

/// <summary>
/// A box of the lucky box shop's list (ChanceShopBase): its name and its first price; a tap opens it with
/// that cost (ChanceShopBase.OnClickDraw).
/// </summary>
public class UI_ChanceDropTypeBtn : UI_Chance_Floor2
{
    private int m_nIndex;

    public UI_ChanceDropTypeBtn(ChanceShopBase parent, int index, ChanceDropType drop)
        : base(parent, Singleton<LocalizedMgr>.Instance.GetLocalText(drop.m_strTypeKeyName),
              string.Format("{0} {1}", drop.m_strCostType, Singleton<ChanceShopDataManager>.Instance.GetCostItemCount(drop.m_eCostType, drop)),
              0f, 0f, true)
    {
        m_nIndex = index;
    }

    public override void ClickAction()
    {
        base.ClickAction();
        ((ChanceShopBase)py).OnClickDraw(m_nIndex, false);
    }
}
