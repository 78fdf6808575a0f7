/*
 * Reads one patron reward row from XML: the inclusive range of boosted-player counts, the number
 * of days to split the payout over, and up to two rewards from the numbered attributes
 * RewardType_1/2, RewardValue_1/2 and RewardCount_1/2. ParseData always returns true; bad counts
 * are only logged.
 */
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// What a patron of a world match gets for a range of boosted players (both ends inclusive): up
/// to two rewards, paid out over Daily_Divide days.
/// </summary>
public class PatronRewardData
{
    int m_iMinCount;
    int m_iMaxCount;
    int m_iDailyDivide = 1;

    public List<RewardData> m_lstRewardData;

    public PatronRewardData()
    {
        m_lstRewardData = new List<RewardData>();
        m_lstRewardData.Clear();
    }

    public int MinCount
    {
        get { return m_iMinCount; }
    }

    public int MaxCount
    {
        get { return m_iMaxCount; }
    }

    public int Daily_Divide
    {
        get { return m_iDailyDivide; }
    }

    public bool ParseData(XmlElement xe)
    {
        // If parsing fails, TryParse leaves the count at 0, so a bad Patron_Min_Count makes the
        // range start at 0.
        if (!int.TryParse(xe.GetAttribute("Patron_Min_Count"), out m_iMinCount))
        {
            Singleton<LogManager>.Instance.LogError("PatronRewardData - m_iMinCount : " + xe.GetAttribute("Patron_Min_Count"));
        }

        if (!int.TryParse(xe.GetAttribute("Patron_Max_Count"), out m_iMaxCount))
        {
            Singleton<LogManager>.Instance.LogError("PatronRewardData - m_iMaxCount : " + xe.GetAttribute("Patron_Max_Count"));
        }

        // a share of zero days would divide by zero: one day
        if (!int.TryParse(xe.GetAttribute("Daily_Divide"), out m_iDailyDivide) || m_iDailyDivide <= 0)
        {
            m_iDailyDivide = 1;
        }

        // Takes slots 1 and 2 only. "STAR" in any case maps directly; any other type must match an
        // enum name once prefixed with "REWARD_", or the slot is skipped.
        for (int i = 1; i < 3; ++i)
        {
            gs.eREWARD_TYPE eType = gs.eREWARD_TYPE.REWARD_STAR;
            int tValue = 0;
            int tAmount = 0;

            if (xe.GetAttribute("RewardType_" + i.ToString()).ToUpper().Equals("STAR"))
            {
                eType = gs.eREWARD_TYPE.REWARD_STAR;
            }
            else if (!gs.XMLUtil.StringToEnum<gs.eREWARD_TYPE>("REWARD_" + xe.GetAttribute("RewardType_" + i.ToString()).ToUpper(), ref eType))
            {
                continue;
            }

            // A slot whose value or count does not parse adds nothing, so the list can hold zero
            // to two rewards.
            if (int.TryParse(xe.GetAttribute("RewardValue_" + i.ToString()), out tValue)
                && int.TryParse(xe.GetAttribute("RewardCount_" + i.ToString()), out tAmount))
            {
                m_lstRewardData.Add(new RewardData(eType, tValue, tAmount));
            }
        }

        return true;
    }
}
