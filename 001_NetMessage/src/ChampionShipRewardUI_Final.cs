/*
 * Reward screen for the final match. Before the shared base setup runs, it writes a localized
 * title and a score for each entry of GrandMatchList, and the last entry's score goes into the sum
 * label instead.
 */
using UnityEngine;
using UnityEngine.UI;


public class ChampionShipRewardUI_Final : ChampionShipRewardUIBase
{
    /// <summary>
    /// 예선 점수 타이틀 텍스트
    /// </summary>
    public UIText[] m_ScoreMatchTitle;
    /// <summary>
    /// 합계 점수
    /// </summary>
    public UIText m_SumScore;
    /// <summary>
    /// 각 매치 별 점수
    /// </summary>
    public UIText[] m_Scores;

    public override void SetUI( GrandChampionShipMatchInfo match )
    {
        for ( int i = 0; i < Singleton<GrandChampionShipManager>.Instance.GrandMatchList.Count; ++i )
        {
            // Every match in GrandMatchList needs a round here, because its score is read without
            // a null check.
            var round = Singleton<GrandChampionShipManager>.Instance.GetGrandChampionRound( Singleton<GrandChampionShipManager>.Instance.GrandMatchList[i].MatchIndex );

            string strScore = string.Empty;
            strScore = strScore = CUtil.Instance.GetScoreToString( round.score );
            // The last match gets no title or per-match label, so m_ScoreMatchTitle and m_Scores
            // need a slot for each match except the last; e.g. four matches fill indices 0 to 2
            // plus the sum label.
            if ( i == Singleton<GrandChampionShipManager>.Instance.GrandMatchList.Count - 1 )
            {
                m_SumScore.text = strScore;
            }
            else
            {
                m_ScoreMatchTitle[i].text = Singleton<LocalizedMgr>.Instance.GetLocalText( Singleton<GrandChampionShipManager>.Instance.GrandMatchList[i].MatchSubTitle );
                m_Scores[i].text = strScore;
            }
        }

        m_Score_Rank_Text.text = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2613");

        base.SetUI( match );
    }
}
