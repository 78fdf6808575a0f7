/*
 * Parse fills one reward band from an XML row. The reward id and the type number are required, and
 * a row missing either is rejected. The rank bounds and each slot's value and count fall back to
 * 0. Each of the three slots gets its kind through ParseRewardType, which TourTrial also uses for
 * its first-play and all-play rewards. IsEnableRank tells whether a rank lies in the band.
 */
using System;
using System.Xml;
using gs;

/// <summary>
/// The reward of a band of ranks of a tour reward table: up to three rewards.
/// </summary>
public class TourReward
{
    public int m_iID;
    public int m_iType;
    public int m_iMinRank;
    public int m_iMaxRank;
    public TOUR_REWARD_TYPE m_eRewardType1 = TOUR_REWARD_TYPE.REWARD_TYPE_MAX;
    public TOUR_REWARD_TYPE m_eRewardType2 = TOUR_REWARD_TYPE.REWARD_TYPE_MAX;
    public TOUR_REWARD_TYPE m_eRewardType3 = TOUR_REWARD_TYPE.REWARD_TYPE_MAX;
    public int m_iRewardValue1;
    public int m_iRewardValue2;
    public int m_iRewardValue3;
    public int m_iRewardCount1;
    public int m_iRewardCount2;
    public int m_iRewardCount3;

    public bool Parse(XmlElement kElement)
    {
        if (!int.TryParse(kElement.GetAttribute("nReward_ID"), out m_iID))
            return false;
        if (!int.TryParse(kElement.GetAttribute("nReward_Type"), out m_iType))
            return false;
        // Missing bounds leave a 0..0 band, which no rank from 1 up falls in.
        int.TryParse(kElement.GetAttribute("nRank_Min"), out m_iMinRank);
        int.TryParse(kElement.GetAttribute("nRank_Max"), out m_iMaxRank);

        // A slot whose kind comes back as REWARD_TYPE_MAX is empty, but its value and count are
        // still read below.
        m_eRewardType1 = ParseRewardType(kElement.GetAttribute("stReward1_Type"));
        m_eRewardType2 = ParseRewardType(kElement.GetAttribute("stReward2_Type"));
        m_eRewardType3 = ParseRewardType(kElement.GetAttribute("stReward3_Type"));
        int.TryParse(kElement.GetAttribute("nReward1_Value"), out m_iRewardValue1);
        int.TryParse(kElement.GetAttribute("nReward2_Value"), out m_iRewardValue2);
        int.TryParse(kElement.GetAttribute("nReward3_Value"), out m_iRewardValue3);
        int.TryParse(kElement.GetAttribute("nReward1_Count"), out m_iRewardCount1);
        int.TryParse(kElement.GetAttribute("nReward2_Count"), out m_iRewardCount2);
        int.TryParse(kElement.GetAttribute("nReward3_Count"), out m_iRewardCount3);
        return true;
    }

    // "NONE" or an unknown name gives REWARD_TYPE_MAX, the empty slot.
    public static TOUR_REWARD_TYPE ParseRewardType(string strType)
    {
        TOUR_REWARD_TYPE eType = TOUR_REWARD_TYPE.REWARD_TYPE_MAX;
        // "cash" is looked up as REWARD_TYPE_CASH. The reset after a failed lookup keeps the slot
        // empty whatever the lookup left in eType.
        if (!XMLUtil.StringToEnum<TOUR_REWARD_TYPE>("REWARD_TYPE_" + strType.ToUpper(), ref eType))
            eType = TOUR_REWARD_TYPE.REWARD_TYPE_MAX;
        return eType;
    }

    /// <summary>
    /// Both bounds inclusive.
    /// </summary>
    public bool IsEnableRank(int iRank)
    {
        // A band of 4..10 accepts 4 and 10 and rejects 11.
        return m_iMinRank <= iRank && iRank <= m_iMaxRank;
    }
}
