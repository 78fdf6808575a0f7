using System;
using System.Xml;
using gs;
using System.Globalization;

/// <summary>
/// The season reward of a band of the leaderboard, given by ranks or by top percent; percent
/// bands get their ranks from the player rates when the board arrives.
/// </summary>
public class WorldRankRewardTitle : WorldRankRewardBase
{
    public WORLDRANK_REWARD_GET_TYPE m_eGetType = WORLDRANK_REWARD_GET_TYPE.REWARD_GET_TYPE_RANK;
    public double m_MinRank;
    public double m_MaxRank;
    public float m_MinPersent;
    public float m_MaxPercent;

    public bool Parse(XmlElement kElement)
    {
        int.TryParse(kElement.GetAttribute("Reward_ID"), out m_iRewardID);
        if (!XMLUtil.StringToEnum<WORLDRANK_REWARD_GET_TYPE>("REWARD_GET_TYPE_" + kElement.GetAttribute("Get_Type").ToUpper(), ref m_eGetType))
            return false;
        double.TryParse(kElement.GetAttribute("Min_Rank"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_MinRank);
        double.TryParse(kElement.GetAttribute("Max_Rank"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_MaxRank);
        float.TryParse(kElement.GetAttribute("Min_Percent"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_MinPersent);
        float.TryParse(kElement.GetAttribute("Max_Percent"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_MaxPercent);
        return ParseReward(kElement);
    }

    /// <summary>
    /// True when one of the rewards is a trophy.
    /// </summary>
    public bool IsHaveTrophy()
    {
        for (int i = 0; i < m_sReward.Length; ++i)
        {
            if (m_sReward[i].m_etype == WORLDRANK_REWARD_TYPE.REWARD_TYPE_TROPHY)
                return true;
        }
        return false;
    }

    /// <summary>
    /// The trophy id of the trophy reward; 0 when there is none.
    /// </summary>
    public int GetTrophyID()
    {
        for (int i = 0; i < m_sReward.Length; ++i)
        {
            if (m_sReward[i].m_etype == WORLDRANK_REWARD_TYPE.REWARD_TYPE_TROPHY)
                return m_sReward[i].m_iValue;
        }
        return 0;
    }
}
