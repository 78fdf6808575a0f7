using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The lucky box shop's list of boxes (old GUI), the chance board's scroll set (UI_ChanceBtnScrollSet on
/// UI_Chance's board). While it is shown ChanceShopDataManager keeps it as m_CurrentChanceShopBase and
/// refreshes it after a draw (OnRefleshData), on the way back from a result (OnReflesh) and while the fever
/// gauge moves (InitFever). It lists the boxes the player may open now (the drop types that meet their
/// conditions, in the data's order), one button a price (a box with a second cost has two); a box opens with
/// its first or second cost (OnClickDraw), through ChanceShopDataManager.DoChance.
/// </summary>
public class ChanceShopBase : GuiScrollY_EX1
{
    protected List<ChanceDropType> m_DropTypes = new List<ChanceDropType>();
    protected float m_fFeverRate;

    public ChanceShopBase(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey, float pageSize)
        : base(parent, alignOpt, marginx, marginy, sizex, sizey, pageSize)
    {
        Singleton<ChanceShopDataManager>.Instance.m_CurrentChanceShopBase = this;
        OnReflesh();
    }

    public List<ChanceDropType> DropTypes
    {
        get { return m_DropTypes; }
    }

    /// <summary>The fever gauge's fill: the points without the gain still shown, over the max.</summary>
    public float FeverRate
    {
        get { return m_fFeverRate; }
    }

    public override void onDestroy()
    {
        if (Singleton<ChanceShopDataManager>.Instance.m_CurrentChanceShopBase == this)
        {
            Singleton<ChanceShopDataManager>.Instance.m_CurrentChanceShopBase = null;
        }
        base.onDestroy();
    }

    /// <summary>
    /// The boxes again, one button a price. The list is the old GUI's: back from a result (where the data
    /// manager hands the input to the uGUI) it takes the input again.
    /// </summary>
    public virtual void OnReflesh()
    {
        UIManager.Instance.SetSwitchGUIEnable(UIManager.eGUIType.OLDGUI, true);
        m_DropTypes.Clear();
        ChanceShopDataManager data = Singleton<ChanceShopDataManager>.Instance;
        if (data.m_ListChanceDropType != null)
        {
            List<ChanceDropType.eDROP_TYPE> kinds = new List<ChanceDropType.eDROP_TYPE>();
            foreach (ChanceDropType drop in data.m_ListChanceDropType)
            {
                if (!kinds.Contains(drop.m_eDropType))
                {
                    kinds.Add(drop.m_eDropType);
                    m_DropTypes.AddRange(data.GetDropTypeList(drop.m_eDropType));
                }
            }
        }
        DelChild();
        for (int i = 0; i < m_DropTypes.Count; i++)
        {
            new UI_ChanceDropTypeBtn(this, i, m_DropTypes[i], false);
            if (m_DropTypes[i].m_eCostType2 != ChanceShop.eChanceCost.NONE)
            {
                new UI_ChanceDropTypeBtn(this, i, m_DropTypes[i], true);
            }
        }
        SetPos(0f);
        InitFever();
    }

    public virtual void OnRefleshData()
    {
        OnReflesh();
    }

    public virtual void InitFever()
    {
        ChanceShopDataManager data = Singleton<ChanceShopDataManager>.Instance;
        if (!data.m_bFeverActive || data.m_nFeverMaxPoint <= 0)
        {
            m_fFeverRate = 0f;
            return;
        }
        m_fFeverRate = (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.feverPoint - data.m_nFeverDiffPoint) / data.m_nFeverMaxPoint;
    }

    /// <summary>Opens the listed box with its second cost when secondCost is set, else its first; a free VIP box
    /// the player may not use (IsAbleUseFreeVipBox) with its second.</summary>
    public void OnClickDraw(int index, bool secondCost)
    {
        if (index < 0 || index >= m_DropTypes.Count)
        {
            return;
        }
        ChanceDropType drop = m_DropTypes[index];
        if (drop.m_eCostType == ChanceShop.eChanceCost.VIP && !Singleton<ChanceShopDataManager>.Instance.IsAbleUseFreeVipBox())
        {
            secondCost = true;
        }
        Singleton<ChanceShopDataManager>.Instance.DoChance(secondCost ? drop.m_eCostType2 : drop.m_eCostType, drop);
    }
}
