using System;
using System.Xml;

/// <summary>
/// The reward of one rank of a world-rank round; rows of one reward id are in rank order.
/// </summary>
public class WorldRankRewardRound : WorldRankRewardBase
{
    public int m_iRank;

    public bool Parse(XmlElement kElement)
    {
        if (!int.TryParse(kElement.GetAttribute("Reward_ID"), out m_iRewardID))
            return false;
        int.TryParse(kElement.GetAttribute("Rank"), out m_iRank);
        return ParseReward(kElement);
    }
}
