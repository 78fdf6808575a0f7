using System;
using System.Xml;
using gs;

/// <summary>
/// A world-rank reward row: up to three rewards (type, value, amount); empty slots hold
/// REWARD_TYPE_MAX.
/// </summary>
public class WorldRankRewardBase
{
    public struct sRewardStruct
    {
        public WORLDRANK_REWARD_TYPE m_etype;
        public int m_iValue;
        public int m_iAmount;
    }

    public const int MAX_REWARD = 3;

    public int m_iRewardID;
    public sRewardStruct[] m_sReward = new sRewardStruct[MAX_REWARD];

    /// <summary>
    /// Reward_Type_N / Reward_Value_N / Reward_Count_N for N = 1..3; a missing or "NONE" type
    /// leaves the slot empty.
    /// </summary>
    protected bool ParseReward(XmlElement kElement)
    {
        for (int i = 0; i < MAX_REWARD; ++i)
        {
            m_sReward[i].m_etype = WORLDRANK_REWARD_TYPE.REWARD_TYPE_MAX;
            string strType = kElement.GetAttribute("Reward_Type_" + (i + 1));
            if (string.IsNullOrEmpty(strType) || strType.ToUpper() == "NONE")
                continue;

            if (!XMLUtil.StringToEnum<WORLDRANK_REWARD_TYPE>("REWARD_TYPE_" + strType.ToUpper(), ref m_sReward[i].m_etype))
                return false;
            int.TryParse(kElement.GetAttribute("Reward_Value_" + (i + 1)), out m_sReward[i].m_iValue);
            int.TryParse(kElement.GetAttribute("Reward_Count_" + (i + 1)), out m_sReward[i].m_iAmount);
        }
        return true;
    }
}
