using System;
using System.Xml;
using gs;

/// <summary>
/// The bonus of a world-rank round for a hole-in-one, albatross or eagle.
/// </summary>
public class WorldRankBonusRewardRound : WorldRankRewardBase
{
    public WORLDRANK_REWARD_BONUS_TYPE eType = WORLDRANK_REWARD_BONUS_TYPE.REWARD_BONUS_TYPE_MAX;

    public bool Parse(XmlElement kElement)
    {
        if (!int.TryParse(kElement.GetAttribute("Reward_ID"), out m_iRewardID))
            return false;
        if (!XMLUtil.StringToEnum<WORLDRANK_REWARD_BONUS_TYPE>("REWARD_BONUS_TYPE_" + kElement.GetAttribute("Bonus_Type").ToUpper(), ref eType))
            return false;
        return ParseReward(kElement);
    }
}
