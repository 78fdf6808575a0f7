/*
 * Models shop purchase conditions and answers whether a shop item can be bought now.
 * ItemPurchaseData holds a shop ID, a purchase type and an active flag; subclasses add the check
 * for their type. The period variant compares the current time from TimeManager against a start
 * and end window. ItemPurchaseManager keeps these records keyed by shop ID, filters them by type
 * and tracks the current purchase, and CheckCurrentPurchase dispatches on the purchase type to the
 * matching subclass check.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Xml;

public class ItemPurchaseData
{
    /// <summary>
    /// Base IsActive returns this flag, and base ParseData leaves it false.
    /// </summary>
    public bool m_bActive = false;
    protected int m_iShopID;

    public enum PURCHASE_STEP
    {
        PURCHASE_STEP_CHECK,
        PURCHASE_STEP_BUY,
        PURCHASE_STEP_MAX,
    }

    public PURCHASE_STEP m_ePurchaseStep = ItemPurchaseData.PURCHASE_STEP.PURCHASE_STEP_MAX;
    public PURCHASE_TYPE m_ePurchaseType = PURCHASE_TYPE.PURCHASE_TYPE_MAX;

    public int ShopID
    {
        get
        {
            return m_iShopID;
        }
    }

    public ItemPurchaseData( int iShopID,PURCHASE_TYPE type )
    {
        m_iShopID = iShopID;
        m_ePurchaseType = type;
    }

    public virtual bool ParseData( XmlNode xn )
    {
        return true;
    }

    public virtual bool IsActive()
    {
        return m_bActive;
    }
}

public class ItemPurchaseData_PERIOD : ItemPurchaseData
{
    /// <summary>
    /// With the start at MaxValue and the end at MinValue no time falls inside the window, so
    /// CheckTime is false until both are changed.
    /// </summary>
    DateTime m_StartTime = DateTime.MaxValue;
    DateTime m_EndTime   = DateTime.MinValue;

    public ItemPurchaseData_PERIOD(int iShopID, PURCHASE_TYPE type) : base( iShopID ,type )
    {
    }

    public override bool ParseData(XmlNode xn)
    {
        // m_bActive is a snapshot taken at parse time. CheckTime reads the clock again on each
        // call, so the two can differ later.
        m_bActive = CheckTime();
        return true;
    }

    public virtual bool CheckTime()
    {
        DateTime tmCurr = Singleton<TimeManager>.Instance.GetCurrentTime();     // 현재 시간
        // Both ends of the window are inclusive.
        if (tmCurr >= m_StartTime && tmCurr <= m_EndTime)
        {
            return true;
        }

        return false;
    }
}

public class ItemPurchaseManager : Singleton<ItemPurchaseManager>
{
    public Dictionary<int, ItemPurchaseData> m_dicItemPurchase;
    public Dictionary<int, ItemPurchaseData>.Enumerator m_dicIterItemPurchase;

    public ItemPurchaseData m_CurrPurchase;

    public ItemPurchaseManager() { }

    public void Init()
    {
        // Init must run before GetPurchaseData or SetCurrentPurchase, which use the dictionary
        // without a null check.
        m_dicItemPurchase = new Dictionary<int, ItemPurchaseData>();
        m_dicItemPurchase.Clear();
        m_dicIterItemPurchase = m_dicItemPurchase.GetEnumerator();

        // Parse builds the document but adds no records, so the dictionary stays empty after Init.
        Parse( string.Empty );
    }

    public bool Parse( string strFile )
    {
        XMLDoc doc = new XMLDoc( strFile );

        return true;
    }

    public List<ItemPurchaseData> GetListPurchaseWithType( PURCHASE_TYPE type )
    {
        // Returns null for a missing or empty dictionary, but an empty list when records exist and
        // none has the type.
        if( m_dicItemPurchase == null || m_dicItemPurchase.Count <= 0 )
        {
            return null;
        }
        List<ItemPurchaseData> list = new List<ItemPurchaseData>();

        list.Clear();
        // Reuses the shared enumerator field, which ends up positioned past the last record.
        m_dicIterItemPurchase = m_dicItemPurchase.GetEnumerator();
        while( m_dicIterItemPurchase.MoveNext() )
        {
            if( m_dicIterItemPurchase.Current.Value != null )
            {
                if( m_dicIterItemPurchase.Current.Value != null )
                {
                    if( m_dicIterItemPurchase.Current.Value.m_ePurchaseType == type )
                    {
                        list.Add( m_dicIterItemPurchase.Current.Value );
                    }
                }
            }
        }
        return list;
    }

    public ItemPurchaseData GetPurchaseData( int shopid )
    {
        if( m_dicItemPurchase.ContainsKey( shopid ) == true )
        {
            return m_dicItemPurchase[shopid];
        }
        return null;
    }

    public void SetCurrentPurchase( int shopid )
    {
        ItemPurchaseData data =GetPurchaseData(shopid);
        // On an unknown shop ID the error is logged and m_CurrPurchase keeps its previous value.
        if (data == null)
        {
            Singleton<LogManager>.Instance.LogError("Current Purchase is empty!!(shopid : " + shopid.ToString() + ") ");
            return;
        }
        m_CurrPurchase = data;
        
    }

    public bool CheckCurrentPurchase( ItemPurchaseData data )
    {
        if( data == null )
        {
            return false;
        }

        // The type field chooses the subclass. If the object is not that subclass, the cast gives
        // null and the result is false; the same holds for types with no case, including
        // PURCHASE_TYPE_MAX.
        switch( data.m_ePurchaseType )
        {
            case PURCHASE_TYPE.PURCHASE_TYPE_FIRST:
                ItemPurchaseData_FIRST data_first = data as ItemPurchaseData_FIRST;
                if( data_first == null )
                {
                    return false;
                }
                return data_first.Bought;
            case PURCHASE_TYPE.PURCHASE_TYPE_UPDATE:
                ItemPurchaseData_UPDATE data_update = data as ItemPurchaseData_UPDATE;
                if( data_update == null )
                {
                    return false;
                }
                return data_update.IsActive();
            case PURCHASE_TYPE.PURCHASE_TYPE_LIMITED_PERSONAL:
                ItemPurchaseData_LIMITED_PERSONAL data_item = data as ItemPurchaseData_LIMITED_PERSONAL;
                if( data_item == null )
                {
                    return false;
                }
                return data_item.ChecPersonalLimited();
            case PURCHASE_TYPE.PURCHASE_TYPE_LIMITED_WORLD:
                ItemPurchaseData_LIMITED_WORLD data_world = data as ItemPurchaseData_LIMITED_WORLD;
                if( data_world == null )
                {
                    return false;
                }
                return data_world.CheckWorldLimited();
            case PURCHASE_TYPE.PURCHASE_TYPE_PERIOD:
                ItemPurchaseData_PERIOD data_period = data as ItemPurchaseData_PERIOD;
                if( data_period == null )
                {
                    return false;
                }
                // Calls CheckTime directly rather than IsActive, so the period is tested against
                // the current time.
                return data_period.CheckTime();
        }
        return false;
    }
}
