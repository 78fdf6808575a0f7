/*
 * Normal-match variant of the info panel. After the base, it loads the round record into
 * m_RoundInfo and finds the player's reward row index by reserve rank or score. It passes that
 * index to the reward scroll view and scrolls to it, then refreshes three restriction blocks and
 * writes the score and reserve rank. Last it sets the cutoff pass badges and the title background.
 * SetMatchPass reads m_RoundInfo, so it only gives a current result after SetUI assigns it.
 */
using UnityEngine;
using UnityEngine.UI;
using NetMessage;

public class ChampionShipInfoUI_Normal : ChampionShipInfoUIBase
{
    public ChampionShipInfoUIBase.ChampionShipLimitInfoUI_Distance m_LimitInfoDistance;
    public ChampionShipInfoUIBase.ChampionShipLimitInfoUI_CutOff m_LimitInfoCutOff;
    public ChampionShipInfoUIBase.ChampionShipLimitInfoUI_ItemSkill m_LimitInfoItemSkill;

    public ChampionShipRewardScrollViewController RewardScollView;

    ChampionShipRewardCell myReward;

    public GameObject m_ScoreCutOffClear;
    public GameObject m_ScoreCutOffFail;
    public GameObject m_RankCutOffClear;
    public GameObject m_RankCutOffFail;

    /// <summary>
    /// Assigned in SetUI and read by SetMatchPass.
    /// </summary>
    private NetMessage.GRANDCHAMPION_ROUND m_RoundInfo;

    public string[] TitleSpriteName;
    public Image m_TitleBG;

    public override void SetUI(GrandChampionShipMatchInfo match)
    {
        base.SetUI(match);

        m_RoundInfo = GrandChampionShipManager.Instance.GetGrandChampionRound(match.MatchIndex);
        GrandChampionShipRewardInfo.eRankType rankType = GrandChampionShipManager.Instance.GetFirstRewardRankType(m_Match.RewardIndex);


        // -1 means no matching reward row; it stays -1 under SCORE without a round record, or for
        // a rank type not listed.
        int iRewardIdx = -1;
        switch (rankType)
        {
            case GrandChampionShipRewardInfo.eRankType.RANK:
                iRewardIdx = GrandChampionShipManager.Instance.GetRewardInfoIdx(m_Match.RewardIndex, GrandChampionShipManager.Instance.MyRank.reserveRank);
                break;
            case GrandChampionShipRewardInfo.eRankType.SCORE:
                if (m_RoundInfo != null)
                {
                    iRewardIdx = GrandChampionShipManager.Instance.GetRewardInfoIdx(m_Match.RewardIndex, m_RoundInfo.score);
                }
                break;
        }

        // Both indices are set before ReLoadData so the reload uses them; scrolling happens only
        // when a row was found.
        RewardScollView.RewardIndex = m_Match.RewardIndex;
        RewardScollView.MyRewardIndex = iRewardIdx;
        RewardScollView.ReLoadData();

        if (iRewardIdx != -1)
        {
            RewardScollView.ScrollView.MoveIndex(iRewardIdx, true);
        }

        m_LimitInfoDistance.SetUI();
        m_LimitInfoCutOff.SetUI();
        m_LimitInfoItemSkill.SetUI();

        if (m_RoundInfo != null)
        {
            ScoreText.text = CUtil.Instance.GetScoreToString(m_RoundInfo.score);
        }
        else
        {
            ScoreText.text = "-";
        }

        // A reserveRank of 0 is shown as "-".
        if (GrandChampionShipManager.Instance.MyRank.reserveRank != 0)
        {
            RankText.text = GrandChampionShipManager.Instance.MyRank.reserveRank.ToString();
        }
        else
        {
            RankText.text = "-";
        }

        SetMatchPass();
        SetTitleBG();
    }

    public void SetTitleBG()
    {
        // MatchIndex is treated as 1-based: MatchIndex 2 uses TitleSpriteName[1]. An index out of
        // range or a missing sprite leaves the current background.
        int ID = m_Match.MatchIndex - 1;

        if (ID < 0 || TitleSpriteName.Length <= ID) return;

        Sprite s = UIManager.GetSprite(string.Format("Grand_championship/{0}", TitleSpriteName[ID]));
        if (s != null)
            m_TitleBG.sprite = s;
    }

    void SetMatchPass()
    {
        GrandChampionShipCourseInfo courseInfo = GrandChampionShipManager.Instance.GetSelectMatchCourseInfo();
        NetMessage.GRAND_CHAMPION_GAMEINFO gameInfo = GrandChampionShipManager.Instance.GetChampionShipGameInfo(GrandChampionShipManager.Instance.SelectChampionShipMatch.MatchIndex);
        // Same cutoff as the CutOff restriction block. A score at or below it passes: with cutoff
        // -3, score -5 clears and score -2 fails.
        int iCutOffValue = GrandChampionShipManager.Instance.GetCutOff(courseInfo.CutScore, gameInfo.teePosition);

        if (m_RoundInfo != null)
        {
            if (m_RoundInfo.score <= iCutOffValue) //무조건 당첨
            {
                m_ScoreCutOffClear.SetActive(true);
                m_ScoreCutOffFail.SetActive(false);
            }
            else
            {
                m_ScoreCutOffClear.SetActive(false);
                m_ScoreCutOffFail.SetActive(true);
            }

            // The rank badges are set only on the last NORMAL match in GrandMatchList; on other
            // matches they keep their earlier active state. The rank passes when reserveRank is at
            // most FinalRank, for example FinalRank 50 with reserveRank 32 clears.
            GrandChampionShipMatchInfo matchInfo = Singleton<GrandChampionShipManager>.Instance.GrandMatchList.FindLast(rx => rx.MatchType == GrandChampionShipMatchInfo.eMatchType.NORMAL);
            if (matchInfo.MatchIndex == m_Match.MatchIndex) //마지막 경기 숫자에따른 당첨
            {
                if (GrandChampionShipManager.Instance.MyRank.reserveRank <= GrandChampionShipManager.Instance.FinalRank)
                {
                    m_RankCutOffClear.SetActive(true);
                    m_RankCutOffFail.SetActive(false);
                }
                else
                {
                    m_RankCutOffClear.SetActive(false);
                    m_RankCutOffFail.SetActive(true);
                }
            }
        }
        else
        {
            // Without a round record all four badges are hidden.
            m_ScoreCutOffClear.SetActive(false);
            m_ScoreCutOffFail.SetActive(false);
            m_RankCutOffClear.SetActive(false);
            m_RankCutOffFail.SetActive(false);
        }
    }

    /// <summary>
    /// Relies on SetUI having run, since that creates the tooltip bubble.
    /// </summary>
    public void OnCutOffToolTip()
    {
        m_LimitInfoCutOff.ShowCutOffToolTip();
    }
}
