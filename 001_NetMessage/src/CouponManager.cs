using System;
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// The coupon event of GAMEDATA/CouponScript: rounds earn coupons by their game mode and hole
/// count, the player enters them for prizes. The server keeps the coupons held and the entries
/// (COUPON_EVENT_INFO); GetCoupon is what the last round earned. Open windows are kept here.
/// </summary>
public class CouponManager : Singleton<CouponManager>
{
    public CouponEvent m_CouponEvent = null;
    public Dictionary<int, CouponItem> m_dicCouponData = new Dictionary<int, CouponItem>();
    // the conditions of each game mode, keyed by the mode
    public Dictionary<int, List<CouponCondition>> m_dicCouponCondition = new Dictionary<int, List<CouponCondition>>();

    public GuiControl m_UI_CouponBase = null;
    public UI_CouponPopupCoupon m_UI_CouponPopupCoupon = null;
    public UI_CouponPopupScratch m_UI_CouponPopupScratch = null;

    // the prize being entered for
    public CouponItem SelectItem = null;

    private int m_nHaveCoupon = 0;
    private int m_nGetCoupon = 0;

    public CouponManager()
    {
        Parse("GAMEDATA/CouponScript");
    }

    public bool Parse(string strFile)
    {
        XMLDoc kXMLDoc = new XMLDoc(strFile, false);
        if (kXMLDoc.FileNotFount)
            return false;

        foreach (XmlNode node in kXMLDoc.SelectNodes("/db/Coupon_Event_Set/Coupon_Event_Info"))
        {
            CouponEvent kEvent = new CouponEvent();
            if (kEvent.Parse(node as XmlElement))
            {
                m_CouponEvent = kEvent;
                break;
            }
        }

        foreach (XmlNode node in kXMLDoc.SelectNodes("/db/Coupon_Item_Set/Coupon_Item_Info"))
        {
            CouponItem kItem = new CouponItem();
            if (kItem.Parse(node as XmlElement) && !m_dicCouponData.ContainsKey(kItem.s_Index))
                m_dicCouponData.Add(kItem.s_Index, kItem);
        }

        foreach (XmlNode node in kXMLDoc.SelectNodes("/db/Coupon_Condition_Set/Coupon_Condition_Info"))
        {
            CouponCondition kCondition = new CouponCondition();
            if (!kCondition.Parse(node as XmlElement))
                continue;
            int key = (int)kCondition.s_gameMode;
            if (!m_dicCouponCondition.ContainsKey(key))
                m_dicCouponCondition.Add(key, new List<CouponCondition>());
            m_dicCouponCondition[key].Add(kCondition);
        }
        return true;
    }

    public int HaveCoupon
    {
        get { return m_nHaveCoupon; }
        set { m_nHaveCoupon = value; }
    }

    // what the last round earned
    public int GetCoupon
    {
        get { return m_nGetCoupon; }
    }

    /// <summary>
    /// True while the coupon event runs (the event bar then gives way to it).
    /// </summary>
    public bool CheckEventTime()
    {
        if (m_CouponEvent == null)
            return false;
        DateTime now = Singleton<TimeManager>.Instance.GetCurrentTime();
        return m_CouponEvent.StartTime <= now && now < m_CouponEvent.EndTime;
    }

    public CouponCondition GetCondition(int holeCount, GameModeInfo.eGAME_MODE_INFO eMode)
    {
        List<CouponCondition> listCondition;
        if (!m_dicCouponCondition.TryGetValue((int)eMode, out listCondition) || listCondition == null)
            return null;
        return listCondition.Find(x => x.s_courseIdx == holeCount);
    }

    /// <summary>
    /// What a finished round earns: the coupons of its mode and hole count while the event runs,
    /// else none.
    /// </summary>
    public void CheckCondition(int holeCount, GameModeInfo.eGAME_MODE_INFO eMode)
    {
        m_nGetCoupon = 0;
        if (!CheckEventTime())
            return;

        CouponCondition kCondition = GetCondition(holeCount, eMode);
        if (kCondition != null)
            m_nGetCoupon = kCondition.s_couponCnt;
    }

    /// <summary>
    /// The coupons earned may be taken: the event runs and the round's mode and holes earn just
    /// that many.
    /// </summary>
    public bool CheckCoupon(int holeCount, GameModeInfo.eGAME_MODE_INFO eMode)
    {
        if (!CheckEventTime() || m_nGetCoupon <= 0)
            return false;

        CouponCondition kCondition = GetCondition(holeCount, eMode);
        return kCondition != null && kCondition.s_couponCnt == m_nGetCoupon;
    }

    public void TakeCoupon(int count)
    {
        m_nHaveCoupon += count;
    }

    /// <summary>
    /// Enters one try for the prize.
    /// </summary>
    public void DummyCoupon(CouponItem item)
    {
        DummyCouponAllin(item, 1);
    }

    /// <summary>
    /// Enters count tries for the prize, each taking the prize's coupons.
    /// </summary>
    public void DummyCouponAllin(CouponItem item, int count)
    {
        if (item == null || count <= 0 || m_nHaveCoupon < item.s_NeedCoupon * count)
            return;

        SelectItem = item;
        Singleton<CNetwork>.Instance.GAME_REQ_COUPON_REGIST(item.s_Index, count);
    }

    /// <summary>
    /// The server took the entry: its result window.
    /// </summary>
    public void OnDummyCoupon(CouponItem item)
    {
        if (item == null)
            return;

        // the open result box (its buttons enter again) closes first
        if (m_UI_CouponPopupCoupon != null)
            m_UI_CouponPopupCoupon.Parent.Destroy();
        new UI_CouponPopup(item);
    }
}
