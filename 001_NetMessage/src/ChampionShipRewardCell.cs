/*
 * Fills one row of a reward list from SetData's arguments: data[0] is a
 * GrandChampionShipRewardInfo and data[1] a bool that marks the player's own bracket. The row
 * shows the bracket's start and end values, formatted as scores for SCORE-type rewards and as
 * plain numbers otherwise. It then shows up to three reward slots, each with an icon and a count.
 */
using UnityEngine;
using UnityEngine.UI;


public class ChampionShipRewardCell : InfinityCell
{
    private GrandChampionShipRewardInfo m_RewardInfo;
    /// <summary>
    /// 보상 정보
    /// </summary>
    public GameObject[] m_RewardObj = new GameObject[3];
    public Image[] m_RewardIcon = new Image[3];
    public UIText[] m_RewardCount = new UIText[3];
    /// <summary>
    /// 점수 정보
    /// </summary>
    public UIText m_Score;
    /// <summary>
    /// 내 보상정보 표시용.
    /// </summary>
    public GameObject m_MyRewardObj;

    public override void SetData(params object[] data)
    {
        base.SetData(data);

        m_RewardInfo = data[0] as GrandChampionShipRewardInfo;

        if ( m_RewardInfo.RankType == GrandChampionShipRewardInfo.eRankType.SCORE )
        {
            var SCount = CUtil.Instance.GetScoreToString( m_RewardInfo.SCount );
            var ECount = CUtil.Instance.GetScoreToString( m_RewardInfo.ECount );
            m_Score.text = string.Format( "{0} ~ {1}", SCount, ECount );
        }
        else
        {
            m_Score.text = string.Format( "{0} ~ {1}", m_RewardInfo.SCount, m_RewardInfo.ECount );
        }

        //보상 세팅
        for ( int i = 0; i < 3; ++i )
        {
            // A reward type of 0 marks an empty slot; its object is hidden and its icon and count
            // are left as they were.
            if ( m_RewardInfo.RewardType[i] == 0 )
            {
                m_RewardObj[i].SetActive( false );
                continue;
            }
            //보상 아이콘 불러오기.
            m_RewardIcon[i].sprite = UIManager.GetItemSprite( m_RewardInfo.RewardType[i], m_RewardInfo.RewardValue[i] );
            // Counts of zero or less are shown as x1, e.g. 0 gives "x1" while 5 gives "x5".
            if ( m_RewardInfo.RewardCount[i] <= 0 )
            {
                m_RewardCount[i].text = string.Format( "x{0}", 1 );
            }
            else
            {
                m_RewardCount[i].text = string.Format( "x{0}", m_RewardInfo.RewardCount[i] );
            }
            m_RewardObj[i].SetActive(true);
        }

        // data[1] must be a boxed bool, otherwise this unboxing cast throws.
        bool isMyScore = ( bool )data[1];
        m_MyRewardObj.SetActive( isMyScore );
    }
}
