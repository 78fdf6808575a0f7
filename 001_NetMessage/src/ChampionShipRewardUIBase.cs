/*
 * Shared reward-screen setup. SetUI works out which entry of a match's reward table the player
 * falls into, passes the table index and that entry to the reward scroll view, reloads the view
 * and scrolls to the entry. Subclasses fill their own labels first and then call this base method.
 */
using UnityEngine;
using UnityEngine.UI;


public class ChampionShipRewardUIBase : MonoBehaviour
{
    /// <summary>
    /// 점수 / 랭킹 정보
    /// </summary>
    public UIText m_Score_Rank_Text;
    /// <summary>
    /// 보상 리스트
    /// </summary>
    public ChampionShipRewardScrollViewController m_ChampionShipScrollView;

    private GrandChampionShipMatchInfo m_Match;

    public virtual void SetUI( GrandChampionShipMatchInfo match )
    {
        var round = Singleton<GrandChampionShipManager>.Instance.GetGrandChampionRound( match.MatchIndex );

        m_ChampionShipScrollView.RewardIndex = match.RewardIndex;

        var rankType = Singleton<GrandChampionShipManager>.Instance.GetFirstRewardRankType( match.RewardIndex );
        int myRewardIdx = -1;

        // The first entry's rank type decides the lookup key: RANK tables use the player's final
        // rank for FINAL matches and the reserve rank otherwise, while SCORE tables use the
        // round's score.
        switch ( rankType )
        {
        case GrandChampionShipRewardInfo.eRankType.RANK:
            if ( match.MatchType == GrandChampionShipMatchInfo.eMatchType.FINAL )
            {
                myRewardIdx = Singleton<GrandChampionShipManager>.Instance.GetRewardInfoIdx( match.RewardIndex, Singleton<GrandChampionShipManager>.Instance.MyRank.finalRank );
            }
            else
            {
                myRewardIdx = Singleton<GrandChampionShipManager>.Instance.GetRewardInfoIdx( match.RewardIndex, Singleton<GrandChampionShipManager>.Instance.MyRank.reserveRank );
            }
            break;
        case GrandChampionShipRewardInfo.eRankType.SCORE:
            // With no round for this match, or with any other rank type, myRewardIdx stays -1, so
            // no entry is flagged and the view is not scrolled.
            if ( round != null )
            {
                myRewardIdx = Singleton<GrandChampionShipManager>.Instance.GetRewardInfoIdx( match.RewardIndex, round.score );
            }
            break;
        }

        m_ChampionShipScrollView.RewardIndex = match.RewardIndex;
        m_ChampionShipScrollView.MyRewardIndex = myRewardIdx;
        m_ChampionShipScrollView.ReLoadData( false );

        if ( myRewardIdx != -1 )
        {
            m_ChampionShipScrollView.ScrollView.MoveIndex( myRewardIdx );
        }
    }
}
