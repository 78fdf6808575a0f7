/*
 * Reads one row of enchant pricing from an XML element: the item grade, the enchant level and, for
 * each priced tier, a currency and an amount. Parse fills private fields that read-only properties
 * expose. The two arrays are filled from attribute suffixes 1 to 3, so slot 0 is never written by
 * Parse and keeps its default. Grade or currency strings that match no known name become the
 * sentinel values RANK_COUNT and MAX.
 */
using System;
using NetMessage;
using System.Xml;

public class EnchantPrice
{
    public enum Price_Type
    {
        General = 0,
        Advanced,
        Luxury,

        MAX,
    }

    private NetMessage.eITEM_RANK m_eRank;
    public NetMessage.eITEM_RANK eRank
    {
        get
        {
            return m_eRank;
        }
    }

    private int m_EnchantLevel;
    public int EnchantLevel
    {
        get
        {
            return m_EnchantLevel;
        }
    }

    /// <summary>
    /// Length is MAX + 1 = 4, so the attribute suffixes 1, 2 and 3 land in slots of the same
    /// number.
    /// </summary>
    private NetMessage.eMONEY_TYPE[] m_eMoneyType = new NetMessage.eMONEY_TYPE[(int)Price_Type.MAX + 1];
    public NetMessage.eMONEY_TYPE[] eMoneyType
    {
        get
        {
            return m_eMoneyType;
        }
    }

    private int[] m_nPrice = new int[(int)Price_Type.MAX + 1];
    public int[] nPrice
    {
        get
        {
            return m_nPrice;
        }
    }

    public EnchantPrice()
    {

    }

    public bool Parse(XmlNode xn)
    {
        if (null == xn)
        {
            return false;
        }

        XmlElement xe = xn as XmlElement;

        m_eRank = GetItemGrade(xe.GetAttribute("Item_Grade"));
        // A missing or non-numeric level leaves EnchantLevel at 0, because TryParse writes 0 on
        // failure.
        int.TryParse(xe.GetAttribute("Enchant_Level"), out m_EnchantLevel);

        for (int i = 1; i < (int)Price_Type.MAX + 1; ++i )
        {
            string sResult = string.Empty;
            
            sResult = xe.GetAttribute(string.Format("ENCHANT_TYPE_{0}", i));
            
            // A tier with no currency attribute keeps the slot's previous value, which is the enum
            // default on a fresh object.
            if (string.IsNullOrEmpty(sResult))
            {
                continue;
            }
            
            m_eMoneyType[i] = GetMoneyType(sResult);
        }

        for (int i = 1; i < (int)Price_Type.MAX + 1; ++i)
        {
            int nResult = 0;
            string sPrice = xe.GetAttribute(string.Format("ENCHANT_{0}", i));
            // A missing or non-numeric price is skipped, so the slot keeps its earlier value,
            // which is 0 on a fresh object.
            if (int.TryParse(sPrice, out nResult))
            {
                m_nPrice[i] = nResult;
            }
        }

        return true;
    }

    /// <summary>
    /// The match ignores case, so "gp" and "Gp" both give the GP type; any other text gives MAX.
    /// </summary>
    private eMONEY_TYPE GetMoneyType(string moneyType)
    {
        switch (moneyType.ToUpper())
        {
            case "GP":
                return eMONEY_TYPE.eMONEY_TYPE__GP;
            case "SP":
                return eMONEY_TYPE.eMONEY_TYPE__SP;
            default:
                return eMONEY_TYPE.MAX;
        }
    }

    private eITEM_RANK GetItemGrade(string itemgrade)
    {
        // An empty attribute reaches the default branch too, so a row with no grade gets
        // RANK_COUNT.
        switch (itemgrade.ToUpper())
        {
            case "NORMAL":
                return eITEM_RANK.NORMAL_RANK;
            case "ADVANCED":
                return eITEM_RANK.ADVANCED_RANK;
            case "RARE":
                return eITEM_RANK.RARE_RANK;
            case "UNIQUE":
                return eITEM_RANK.UNIQUE_RANK;
            case "LEGEND":
                return eITEM_RANK.LEGEND_RANK;
            case "ULTIMATE":
                return eITEM_RANK.ULTIMATE_RANK;
            default:
                return eITEM_RANK.RANK_COUNT;
        }
    }
}
