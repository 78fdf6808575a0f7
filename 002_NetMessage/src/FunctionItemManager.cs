/*
 * Loads price tables and function buttons from one XML file into two dictionaries, keyed by shop
 * ID and button ID. Price entries are parsed first because each button looks up its price entry
 * through the singleton while it parses. Each price entry keeps a use count, and that count picks
 * which of its ten prices the next purchase costs.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;


public class FunctionItemBuyInfo
{
    /// <summary>
    /// GetBuyCount caps its index at MAX_BUYCOUNT - 1, which stays inside the ten-slot array only
    /// while this is at most 10.
    /// </summary>
    public int		MAX_BUYCOUNT = 10;	
    
    public int		m_nGoodsID;             // 상품 ID
    public int[]    m_arrCountValue = new int[10]; // 구매에 지불하는 재화
    
    private int     m_nUseCount;                     // 실제 사용횟수

    public bool Parse(XmlElement kElement)
    {
        m_nGoodsID = System.Convert.ToInt32(kElement.GetAttribute("SHOPID"));

        for (int i = 0; i < 10; ++i)
        {
            // The format yields COUNT_01 through COUNT_10. A missing attribute gives an empty
            // string, which Convert.ToInt32 rejects with a FormatException.
            string attrName = string.Format("COUNT_{0:00}", i + 1);
            m_arrCountValue[i] = System.Convert.ToInt32(kElement.GetAttribute(attrName));
        }

        return true;
    }

    public int USE_COUNT
    {
        get { return m_nUseCount; }
        set { m_nUseCount = value; }
    }

    public int GetBuyCount()
    {
        try
        {
            // Counts past the table reuse the last price: USE_COUNT 3 reads slot 3, and USE_COUNT
            // 15 reads slot 9. A negative count is out of range, and the catch then returns 1.
            int idx = Mathf.Min(MAX_BUYCOUNT - 1, USE_COUNT);
            int nBuyCount = m_arrCountValue[idx];
            return nBuyCount;
        }
        catch
        {
            Debug.Log("FunctionItemBuyInfo Array Index Over");
            return 1;
        }
    }
}

public class FunctionItemBtnInfo
{
    public enum eFunctionItemBtn : int
    {
        eFunctionItemBtn_StatReset = 1,
        eFunctionItemBtn_StatAdd  = 23,
        eFunctionItemBtn_MAX     = 24,
    }

    public int                      m_nButtonID;
    public FunctionItemBuyInfo      m_pBuyInfo;
    public string                   m_sDesc;

    public bool Parse(XmlElement kElement)
    {
        int ACTIVE = System.Convert.ToInt32(kElement.GetAttribute("ACTIVE"));
        // Returning false for inactive buttons makes the manager skip them.
        if (ACTIVE != 1)
            return false;

        m_nButtonID = System.Convert.ToInt32(kElement.GetAttribute("ButtonID"));
        int ShopID  = System.Convert.ToInt32(kElement.GetAttribute("SHOPID"));
        
        m_pBuyInfo = FunctionItemManager.Instance.GetBuyInfo(ShopID);
        // A button whose shop ID has no price entry is still kept, with m_pBuyInfo left null.
        if (m_pBuyInfo == null)
        {
            Debug.LogError("FunctionItem Error : " + ShopID);
        }

        m_sDesc = kElement.GetAttribute("TEXT_KEY");

        return true;
    }
}



public class FunctionItemManager : Singleton<FunctionItemManager>
{   
    Dictionary<int, FunctionItemBtnInfo> m_dicBtnInfo = new Dictionary<int, FunctionItemBtnInfo>();
    Dictionary<int, FunctionItemBuyInfo> m_dicBuyInfo = new Dictionary<int, FunctionItemBuyInfo>();

    public bool     Parse(string sFileName)
    {
        XMLDoc kDoc = new XMLDoc(sFileName, false);

        XmlNodeList kNodeList = kDoc.SelectNodes("/db/Function_Count_Set/Function_Buy_Info");
        foreach (XmlNode kNode in kNodeList)
        {
            XmlElement element = kNode as XmlElement;
            FunctionItemBuyInfo kBuyInfo = new FunctionItemBuyInfo();
            if (kBuyInfo.Parse(element))
            {
                // The first entry for a shop ID wins, and later duplicates are dropped.
                if (!m_dicBuyInfo.ContainsKey(kBuyInfo.m_nGoodsID))
                {
                    m_dicBuyInfo.Add(kBuyInfo.m_nGoodsID, kBuyInfo);
                }
            }
        }

        kNodeList = kDoc.SelectNodes("/db/Function_Button_Set/Function_Buy_Info");
        foreach (XmlNode kNode in kNodeList)
        {
            XmlElement element = kNode as XmlElement;
            FunctionItemBtnInfo kBtnInfo = new FunctionItemBtnInfo();
            if (kBtnInfo.Parse(element))
            {
                // A repeated button ID makes Dictionary.Add throw ArgumentException, so parsing
                // the same file twice fails here.
                m_dicBtnInfo.Add(kBtnInfo.m_nButtonID, kBtnInfo);
            }
        }

        return true;
    }

    public void FuncBuyItemInfoClear()
    {
        Dictionary<int, FunctionItemBuyInfo>.Enumerator iter = m_dicBuyInfo.GetEnumerator();
        while (iter.MoveNext())
        {
            // A count of 0 makes GetBuyCount return each entry's first price again.
            iter.Current.Value.USE_COUNT = 0;
        }
    }

    public FunctionItemBtnInfo GetButtonInfo(int nButtonID)
    {
        if (m_dicBtnInfo.ContainsKey(nButtonID))
        {
            return m_dicBtnInfo[nButtonID];
        }

        return null;
    }

    public FunctionItemBuyInfo GetBuyInfo(int nGoodsID)
    {
        if (m_dicBuyInfo.ContainsKey(nGoodsID))
        {
            return m_dicBuyInfo[nGoodsID];
        }

        return null;
    }

    public void SetUseCount(int nGoodsID, int nUseCount)
    {
        if (m_dicBuyInfo.ContainsKey(nGoodsID))
        {
            m_dicBuyInfo[nGoodsID].USE_COUNT = nUseCount;
        }
    }
}
