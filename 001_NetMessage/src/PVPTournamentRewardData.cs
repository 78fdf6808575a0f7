/*
 * Reads one reward row from XML: a required numeric index, then one entry per numbered attribute
 * triple.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using gs;

/// <summary>
/// The reward of a PvP tournament round: a list of (type, value, amount).
/// </summary>
public class PVPTournamentRewardData
{
    public struct sRewardStruct
    {
        public PVPTOURNAMENT_REWARD_TYPE m_etype;
        public int m_iValue;
        public int m_iAmount;
    }

    public int m_iIndex;
    public List<sRewardStruct> ListReward = new List<sRewardStruct>();

    // Reward_Type_N / Reward_Value_N / Reward_Count_N from N = 1 until the first missing type.
    public bool Parse(XmlElement kElement)
    {
        if (!int.TryParse(kElement.GetAttribute("Reward_Index"), out m_iIndex))
            return false;

        // Scanning stops at the first N whose type is missing or empty, so with types at 1, 2 and
        // 4 only 1 and 2 are read.
        for (int i = 1; ; ++i)
        {
            string strType = kElement.GetAttribute("Reward_Type_" + i);
            if (string.IsNullOrEmpty(strType))
                break;

            sRewardStruct kReward = new sRewardStruct();
            kReward.m_etype = PVPTOURNAMENT_REWARD_TYPE.REWARD_TYPE_MAX;
            // An unknown type skips only that N; the loop goes on with N + 1.
            if (!XMLUtil.StringToEnum<PVPTOURNAMENT_REWARD_TYPE>("REWARD_TYPE_" + strType.ToUpper(), ref kReward.m_etype))
                continue;
            // A missing or non-numeric value or count leaves 0.
            int.TryParse(kElement.GetAttribute("Reward_Value_" + i), out kReward.m_iValue);
            int.TryParse(kElement.GetAttribute("Reward_Count_" + i), out kReward.m_iAmount);
            // Entries are appended to ListReward; it is not cleared first.
            ListReward.Add(kReward);
        }
        return true;
    }
}
