/*
 * Tracks the chance shop's step-by-step selection: a depth counter that walks from item type
 * through series and cost to result, the chosen item type and series ids, and a list of rolling
 * tip keys. SetFirstDepth resets the depth, and NextDepth and PrevDepth move it one step at a
 * time, staying within eChanceDepth's range. The two selection setters take a button index, look
 * up its entry and store that entry's id rather than the index. SetRollingTip fills RollingTips
 * from listChanceRollTip, matching on the two tip types.
 */
using UnityEngine;
using System;
using System.Xml;
using System.Collections.Generic;
using gs;
using ChanceShop;

public class ChanceMgr : Singleton<ChanceMgr>
{
    /// <summary>
    /// The shop's steps in the order NextDepth walks them; curDepth holds one of these as an int,
    /// so 0 to 3.
    /// </summary>
    public enum eChanceDepth
    {
        DEPTH_ITEMTYPE      = 0,
        DEPTH_SERIESTYPE    = 1,
        DEPTH_COSTTYPE      = 2,
        DEPTH_RESULT        = 3
    }
    
    //////////////////////////////////////////////////////////////////////////
    // Resource Parsing
    //////////////////////////////////////////////////////////////////////////
    protected XmlDocument               xml;
    /// <summary>
    /// Keyed by button index: GetChanceItem and the selectedItemTypeIdx setter look entries up with
    /// that index.
    /// </summary>
    private Dictionary<int, ChanceShop.ChanceItemType>  dicChanceItemType;  // DROPTYPE Data
    /// <summary>
    /// Each key holds a list of drop types; selectedSeriesTypeIdx takes the series id from the
    /// list's first entry.
    /// </summary>
    private MultiSortedDictionary<int, ChanceDropType>       multidicChanceDropType; // DROPSERIES DATA
    private List<ChanceShop.RollingTip> listChanceRollTip = new List<ChanceShop.RollingTip>();  // ROLLINGTIP Data (none: ParseRollingTip reads nothing)
    public int  curDepth = 0;       // 현재 하고 있는 뎁스;
    public GuiControl parentControl = new GuiControl();
    private int mCurItemType;
    private int mCurSeriesType;
    
    public class ChanceItemReqInfo
    {
        public int typeId;
        public int costId;
        public int costValue;
    }
    
    public Dictionary<int, ChanceItemReqInfo> _reqInfoDic = new Dictionary<int, ChanceItemReqInfo>();
    
    /// <summary>
    /// The getter returns the stored TypeId, not the index that was set. A value above Count is
    /// logged and ignored, so the previous selection stays; with 3 entries, setting 4 is refused,
    /// while setting 3 passes the check and looks up key 3.
    /// </summary>
    public int selectedItemTypeIdx
    {
        get { return mCurItemType; }
        set
        {
            if (value > dicChanceItemType.Count)
            {
                Singleton<LogManager>.Instance.LogUnityError("ERROR :: Unknown Key infomation");
                return;
            }

            mCurItemType = dicChanceItemType[value].TypeId;
        }
    }

    /// <summary>
    /// Same pattern as selectedItemTypeIdx: an index goes in, and the first listed entry's
    /// m_nDropSeriesID comes back out.
    /// </summary>
    public int selectedSeriesTypeIdx
    {
        get { return mCurSeriesType; }
        set
        {
            if(value > multidicChanceDropType.Count)
            {
                Singleton<LogManager>.Instance.LogUnityError("ERROR :: Unknown Key infomation");
                return;
            }

            mCurSeriesType = multidicChanceDropType[value][0].m_nDropSeriesID;
        }
    }
    
    public short            _getItemIvenIdx = 0;

    public ChanceShop.ChanceItemType GetChanceItem(int btnIdx) { return dicChanceItemType[btnIdx]; }

    public List<string> _rollingtips = null;

    public List<string> RollingTips { get { return _rollingtips; } }

    public bool bChangeRollingTip;

    /// <summary>
    /// Reuses one list: it is created on first use, then cleared on each call. A tip is kept when
    /// its Type01 equals type1 and its Type02 equals type2; passing RollingType2.NONE keeps every
    /// tip of type1. Order follows listChanceRollTip.
    /// </summary>
    public void SetRollingTip(ChanceShop.RollingType1 type1, ChanceShop.RollingType2 type2)
    {
        if (_rollingtips == null)
            _rollingtips = new List<string>();

        if (_rollingtips.Count > 0)
            _rollingtips.Clear();

        foreach (ChanceShop.RollingTip tip in listChanceRollTip)
        {
            if (type1 == tip.Type01)
            {
                if (type2 == tip.Type02 || type2 == ChanceShop.RollingType2.NONE)
                {
                    _rollingtips.Add(tip.DescKey);
                }
            }
        }
    }

    /// <summary>
    /// Calls ReleaseAll on the held control, then clears the field, so parentControl stays null
    /// until it is assigned again.
    /// </summary>
    public void CreateChanceDepth(GuiControl parent)
    {
        parentControl.ReleaseAll();
        parentControl = null;
    }

    private void CreateResultTypeDepth(GuiControl parent)
    {
        
    }

    private void CreateSeriesTypeDepth(GuiControl parent)
    {
    }

    private void CreateCostTypeDepth(GuiControl parent)
    {
    }

    private void CreateItemTypeDepth(GuiControl parent)
    {
    }

    public string CreateMsgBox(ChanceShop.eChanceConditon unlockCon, int unlockValue)
    {
        return string.Empty;

    }

    //////////////////////////////////////////////////////////////////////////
    // function
    //////////////////////////////////////////////////////////////////////////
    public void SetFirstDepth()
    {
        curDepth = (int)eChanceDepth.DEPTH_ITEMTYPE;
    }

    /// <summary>
    /// Stops at DEPTH_RESULT: called at depth 3, curDepth stays 3.
    /// </summary>
    public void NextDepth()
    {
        if (curDepth + 1 > (int)eChanceDepth.DEPTH_RESULT)
            return;
        curDepth += 1;
    }

    /// <summary>
    /// Stops at DEPTH_ITEMTYPE: called at depth 0, curDepth stays 0.
    /// </summary>
    public void PrevDepth()
    {
        if (curDepth - 1 < (int)eChanceDepth.DEPTH_ITEMTYPE)
            return;
        curDepth -= 1;
    }

    public void Load(string filename)
    {
    }
    
    public bool                 _enableSell = false;
    public NetMessage.CHANCEITEM    chanceItems = new NetMessage.CHANCEITEM();
    
    public void ParseItemType()
    {
        
    }
    
    public void ParseSerise(int itemtypeIdx)
    {
        
    }

    public void ParseRollingTip()
    {
        
    }
    
    public void SendChanceInfo(int btnIdx)
    {
       
    }
}
