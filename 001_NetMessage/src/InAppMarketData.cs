/*
 * Holds a store product id with currency and price text, given either directly or split from one
 * pipe-separated string.
 */
using System;

public class InAppMarketData
{
    public string m_ItemID = string.Empty;
    public string m_strCurrency = string.Empty;
    public string m_strPrice = string.Empty;

    public InAppMarketData(string ItemID, string Currency, string Price )
    {
        m_ItemID = ItemID;
        m_strCurrency = Currency;
        m_strPrice = Price;
    }

    public InAppMarketData(string ItemID, string strData)
    {
        m_ItemID = ItemID;

        // e.g. USD|0.99 gives currency USD and price 0.99; extra pieces are ignored, and fewer
        // than two leave both empty.
        string[] strings = strData.Split(new char[] { '|' });

        if (strings.Length < 2)
        {
            m_strCurrency = string.Empty;
            m_strPrice = string.Empty;
        }
        else
        {
            m_strCurrency = strings[0];
            m_strPrice = strings[1];
        }
    }
}
