/*
 * Final-match variant of the info panel. After the base fills the common labels, it picks the
 * reward row for the player's final rank or round score and shows up to three reward slots, or an
 * empty-reward label. It then refreshes the distance and item/skill restriction blocks and writes
 * the score and final rank.
 */
using UnityEngine;
using UnityEngine.UI;
using NetMessage;

public class ChampionShipInfoUI_Final : ChampionShipInfoUIBase 
{
    public GameObject                                       m_RewardParentObj;
    /// <summary>
    /// Sized to three by the initializers; the loop reads indices 0 to 2 of each array, so arrays
    /// set in the inspector need at least three entries.
    /// </summary>
    public GameObject[]                                     m_RewardObj = new GameObject[3];
    public Image[]                                          m_RewardIcon = new Image[3];
    public UIText[]                                         m_RewardCount = new UIText[3];

    public UIText                                           m_EmptyReward;

    public ChampionShipInfoUIBase.ChampionShipLimitInfoUI_Distance   m_LimiteDistance;
    public ChampionShipInfoUIBase.ChampionShipLimitInfoUI_ItemSkill  m_LimiteItemSkill;

    public override void SetUI(GrandChampionShipMatchInfo match)
    {
        base.SetUI(match);

        NetMessage.GRANDCHAMPION_ROUND roundInfo = GrandChampionShipManager.Instance.GetGrandChampionRound(match.MatchIndex);
        // The first reward row's rank type chooses the lookup key: RANK uses MyRank.finalRank,
        // SCORE uses the round score. Under SCORE with no round record, rewardInfo stays null and
        // the empty label shows.
        GrandChampionShipRewardInfo.eRankType rankType = GrandChampionShipManager.Instance.GetFirstRewardRankType(m_Match.RewardIndex);
        GrandChampionShipRewardInfo rewardInfo = null;

        switch (rankType)
        {
            case GrandChampionShipRewardInfo.eRankType.RANK:
                rewardInfo = GrandChampionShipManager.Instance.GetRewardInfo(m_Match.RewardIndex, GrandChampionShipManager.Instance.MyRank.finalRank);
                break;
            case GrandChampionShipRewardInfo.eRankType.SCORE:
                if (roundInfo != null)
                {
                    rewardInfo = GrandChampionShipManager.Instance.GetRewardInfo(m_Match.RewardIndex, roundInfo.score);
                }
                break;
        }

        if (rewardInfo == null)
        {
            m_RewardParentObj.SetActive(false);
            m_EmptyReward.gameObject.SetActive(true);
        }
        else
        {
            m_RewardParentObj.SetActive(true);
            m_EmptyReward.gameObject.SetActive(false);

            for (int i = 0; i < 3; i++)
            {
                // A REWARD_NONE slot is hidden; every other slot gets its icon and count.
                if (rewardInfo.RewardType[i] == gs.eREWARD_TYPE.REWARD_NONE)
                {
                    m_RewardObj[i].SetActive(false);
                }
                else
                {
                    m_RewardIcon[i].sprite = UIManager.GetItemSprite(rewardInfo.RewardType[i], rewardInfo.RewardValue[i]);

                    // A count of 0 or below is shown as one: RewardCount 0 gives "x1", 5 gives
                    // "x5".
                    if (rewardInfo.RewardCount[i] <= 0)
                    {
                        m_RewardCount[i].text = string.Format("x{0}", 1);
                    }
                    else
                    {
                        m_RewardCount[i].text = string.Format("x{0}", rewardInfo.RewardCount[i]);
                    }

                    m_RewardObj[i].SetActive(true);
                }
            }
        }

        m_LimiteDistance.SetUI();
        m_LimiteItemSkill.SetUI();

        if (roundInfo != null)
        {
            ScoreText.text = CUtil.Instance.GetScoreToString(roundInfo.score);
        }
        else
        {
            ScoreText.text = "-";
        }

        // A finalRank of 0 is treated as no rank and shown as "-".
        if (GrandChampionShipManager.Instance.MyRank.finalRank != 0)
        {
            RankText.text = GrandChampionShipManager.Instance.MyRank.finalRank.ToString();
        }
        else
        {
            RankText.text = "-";
        }
    }
}
