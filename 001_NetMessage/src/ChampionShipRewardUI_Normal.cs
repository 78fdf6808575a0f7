/*
 * Reward screen for a normal match. It compares the player's round score with the course cut-off
 * for their tee position to show the pass mark, and fills the score, ranking and cut-off labels
 * before the shared base setup runs. The round and course for the match must exist, because their
 * fields are read directly.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChampionShipRewardUI_Normal : ChampionShipRewardUIBase
{
    public GameObject m_PassObj;
    public UIText m_SumScoreText;
    public UIText m_MyScoreText;
    public UIText m_RankingText;
    public UIText m_CutOffText;
    public UIText m_MatchText;

    public UIText m_NextExlplanation;

    public override void SetUI( GrandChampionShipMatchInfo match )
    {
        var round = Singleton<GrandChampionShipManager>.Instance.GetGrandChampionRound( match.MatchIndex );
        var course = Singleton<GrandChampionShipManager>.Instance.GetCourseInfo( match.MatchIndex, round.tournamentId );
        var cutOffScore = Singleton<GrandChampionShipManager>.Instance.GetCutOff( course.CutScore, round.teePosition );

        var nMatch = Singleton<GrandChampionShipManager>.Instance.GetGrandChampionShipMatch( match.MatchIndex + 1 );
        m_NextExlplanation.text = string.Empty;

        //다음 홀이 있는지 검사후 pass / fail obj setting
        if ( round.score <= cutOffScore )
        {
            m_PassObj.SetActive( true );
            if ( nMatch != null )
            {
                if ( nMatch.MatchType == GrandChampionShipMatchInfo.eMatchType.FINAL )
                {
                    m_NextExlplanation.text = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2652");
                }
                else
                {
                    m_NextExlplanation.text = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2651");
                }
            }
        }
        else
        {
            m_PassObj.SetActive( false );
        }


        string sumScore = CUtil.Instance.GetScoreToString( round.score );
        m_SumScoreText.text = sumScore;
        m_MyScoreText.text = sumScore;
        // A reserve rank of 0 is shown as "-" rather than as a number with its localized suffix.
        if ( Singleton<GrandChampionShipManager>.Instance.MyRank.reserveRank == 0 )
        {
            m_RankingText.text = "-";
        }
        else
        {
            m_RankingText.text = string.Format( "{0}{1}", Singleton<GrandChampionShipManager>.Instance.MyRank.reserveRank, Singleton<LocalizedMgr>.Instance.GetLocalText( "SOURCECODE_1488" ) );
        }
        m_CutOffText.text = CUtil.Instance.GetScoreToString( cutOffScore );

        m_Score_Rank_Text.text = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1849");

        base.SetUI( match );
    }
}
