/*
 * Parse reads one fee row from an XML element. Only a missing or non-numeric round index rejects
 * the row; every other number falls back to 0 when it is absent or unreadable. The item fee and
 * the currency fee each keep a normal amount and a VIP amount.
 */
using System;
using System.Xml;
using gs;

/// <summary>
/// The entry fee of a tour round kind for a range of tries: an entry item, or else a currency.
/// </summary>
public class TourFee
{
    public struct sUseItem
    {
        public int m_iItemID;
        public int m_iAmount;
        public int m_iVipAmount;
    }

    public struct sUseCurr
    {
        public TOUR_FEE_TYPE m_eFeeType;
        public int m_iAmount;
        public int m_iVipAmount;
    }

    public int m_iRoundIndex;
    public int m_iTryCountMin;
    public int m_iTryCountMax;
    public sUseItem m_sUseItem;
    public sUseCurr m_sUseCurr;

    public bool Parse(XmlElement kElement)
    {
        if (!int.TryParse(kElement.GetAttribute("nRound_Index"), out m_iRoundIndex))
            return false;
        int.TryParse(kElement.GetAttribute("nTry_Min"), out m_iTryCountMin);
        int.TryParse(kElement.GetAttribute("nTry_Max"), out m_iTryCountMax);

        int.TryParse(kElement.GetAttribute("nUseItem_ID"), out m_sUseItem.m_iItemID);
        int.TryParse(kElement.GetAttribute("nUseItem_Count"), out m_sUseItem.m_iAmount);
        int.TryParse(kElement.GetAttribute("nUseItem_VipCount"), out m_sUseItem.m_iVipAmount);

        // Preset to FEE_TYPE_MAX before the lookup. The lookup gets the upper-cased attribute with
        // the FEE_TYPE_ prefix, so "gold" is looked up as FEE_TYPE_GOLD.
        m_sUseCurr.m_eFeeType = TOUR_FEE_TYPE.FEE_TYPE_MAX;
        XMLUtil.StringToEnum<TOUR_FEE_TYPE>("FEE_TYPE_" + kElement.GetAttribute("stUseCurr_Type").ToUpper(), ref m_sUseCurr.m_eFeeType);
        int.TryParse(kElement.GetAttribute("nUseCurr_Count"), out m_sUseCurr.m_iAmount);
        int.TryParse(kElement.GetAttribute("nUseCurr_VipCount"), out m_sUseCurr.m_iVipAmount);
        return true;
    }
}
