/*
 * Fills one row of the final-match ranking from a GRANDCHAMPION_FINAL_RANK passed as data[0].
 * SetData looks up the reward bracket for the row's rank or score, depending on the final reward
 * table's first rank type, and shows up to three reward slots. It then passes the profile fields
 * to RankCellBase and sets the rank and score labels. Last, ChangeBG swaps each bar background
 * sprite for its own-row or other-row variant by changing one letter in the sprite name.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;


public class GrandChampionShipRankCell_Final : RankCellBase
{
    public Image m_RankBG;
    public UIText m_RankText;
    /// <summary>
    /// 스코어
    /// </summary>
    public UIText m_Score;

    /// <summary>
    /// Substring that marks a child Image's sprite as a bar background that ChangeBG should swap.
    /// </summary>
    public string CheckBGFile = "ios_grand_ranking_bar";

    public GameObject[] m_RewardObj = new GameObject[3];
    public Image[] m_RewardIcon = new Image[3];
    public UIText[] m_RewardCount = new UIText[3];

    private GrandChampionShipRewardInfo m_RewardInfo;
    private NetMessage.GRANDCHAMPION_FINAL_RANK m_FinalRank;

    public override void SetData( params object[] data )
    {
        m_FinalRank = data[0] as NetMessage.GRANDCHAMPION_FINAL_RANK;
        var rankType = Singleton<GrandChampionShipManager>.Instance.GetFirstRewardRankType( Singleton<GrandChampionShipManager>.Instance.FinalMatch.RewardIndex );
        // A rank type other than RANK or SCORE leaves m_RewardInfo as an earlier SetData call set
        // it.
        switch ( rankType )
        {
        case GrandChampionShipRewardInfo.eRankType.RANK:
            m_RewardInfo = Singleton<GrandChampionShipManager>.Instance.GetRewardInfo( Singleton<GrandChampionShipManager>.Instance.FinalMatch.RewardIndex, m_FinalRank.rank );
            break;
        case GrandChampionShipRewardInfo.eRankType.SCORE:
            m_RewardInfo = Singleton<GrandChampionShipManager>.Instance.GetRewardInfo( Singleton<GrandChampionShipManager>.Instance.FinalMatch.RewardIndex, m_FinalRank.score );
            break;
        }

        //보상 세팅
        for ( int i = 0; i < 3; ++i )
        {
            // With no matching bracket, all three slots are hidden.
            if ( m_RewardInfo == null )
            {
                m_RewardObj[i].SetActive( false );
                continue;
            }

            if ( m_RewardInfo.RewardType[i] == 0 )
            {
                m_RewardObj[i].SetActive( false );
                continue;
            }
            //보상 아이콘 불러오기.
            m_RewardIcon[i].sprite = UIManager.GetItemSprite( m_RewardInfo.RewardType[i], m_RewardInfo.RewardValue[i] );
            if ( m_RewardInfo.RewardCount[i] <= 0 )
            {
                m_RewardCount[i].text = string.Format( "x{0}", 1 );
            }
            else
            {
                m_RewardCount[i].text = string.Format( "x{0}", m_RewardInfo.RewardCount[i] );
            }
            m_RewardObj[i].SetActive( true );
        }

        string nickName = CUtilPlugin.Instance.MakeString( m_FinalRank.loginId );
        string country = Singleton<HubProfileTexMgr>.Instance.GetCountry(m_FinalRank.hubUniqueId);
        base.SetData( m_FinalRank.hubUniqueId, ( int )m_FinalRank.level, country, ( NetMessage.eCHAR_GRADE )m_FinalRank.grade, m_FinalRank.iconId, nickName );
        SetRank( m_FinalRank.rank );


        // A score of exactly 36 is shown as "-" instead of being formatted as a score.
        if ( m_FinalRank.score == 36 )
            m_Score.text = "-";
        else
        {
            string score = CUtil.Instance.GetScoreToString( m_FinalRank.score );
            m_Score.text = score;
        }


        ChangeBG();
    }

    /// <summary>
    /// 이미지 셋팅후 호출하여 배경색 바꿔주기.
    /// </summary>
    private void ChangeBG()
    {
        //배경에 스프라이트와 질의 한 이름이 같을 경우 배경색 바꾸기.
        var images = gameObject.GetComponentsInChildren<Image>( true );
        // The search includes inactive children, so hidden bar images are swapped as well. Images
        // without a sprite, or whose sprite name lacks CheckBGFile, are skipped.
        for ( int i = 0; i < images.Length; i++ )
        {
            if ( images[i].sprite == null ) continue;
            if ( !images[i].sprite.name.Contains( CheckBGFile ) ) continue;

            string spriteName = images[i].sprite.name;

            //ios_grand_ranking_bar_a_1
            int lastIdx = spriteName.LastIndexOf( '_' );
            // The letter just before the last underscore is replaced. For
            // ios_grand_ranking_bar_a_1, lastIdx is 23, removing index 22 drops the "a", and
            // inserting at 22 gives ios_grand_ranking_bar_b_1 for the player's own row.
            if ( lastIdx != -1 )
            {
                //ios_grand_ranking_bar__1
                spriteName = spriteName.Remove( lastIdx - 1, 1 );
                // The default branch matches Other, and GetSpriteType only returns MyInfo or
                // Other.
                switch ( GetSpriteType() )
                {
                case eSpriteType.MyInfo:
                    spriteName = spriteName.Insert( lastIdx - 1, "b" );
                    break;
                case eSpriteType.Other:
                    spriteName = spriteName.Insert( lastIdx - 1, "a" );
                    break;
                default:
                    spriteName = spriteName.Insert( lastIdx - 1, "a" );
                    break;
                }                
            }

            // If no sprite exists under the new name, the image keeps its current sprite.
            Sprite changeBG = UIManager.GetSprite( spriteName );
            if ( changeBG != null )
            {
                images[i].sprite = changeBG;
            }
        }
    }

    public enum eSpriteType
    {
        Other,
        MyInfo,
        MAX
    }

    private eSpriteType GetSpriteType()
    {
        eSpriteType type = eSpriteType.MAX;

        // The row counts as the player's own when its hubUniqueId equals the one in the local
        // player's join info.
        if ( m_FinalRank.hubUniqueId == Singleton<RoomManager>.Instance.MyPlayer.GetJoinInfo().hubUniqueId )
        {
            type = eSpriteType.MyInfo;
        }
        else
        {
            type = eSpriteType.Other;
        }

        return type;
    }

    /// <summary>
    /// 랭크 설정 - 1,2,3위는 이미지, 나머지 rank는 숫자로 표시, 0 은 "-" 표시
    /// </summary>
    private void SetRank( int Rank )
    {
        if ( Rank == 0 )
        {
            m_RankBG.gameObject.SetActive( false );
            m_RankText.gameObject.SetActive( true );
            m_RankText.text = "-";
            return;
        }

        // Ranks above 3 show the number, and ranks 1 to 3 show a rank sprite. A negative rank
        // changes nothing, and a missing rank sprite leaves both objects as they were.
        if ( Rank > 3 )
        {
            m_RankBG.gameObject.SetActive( false );
            m_RankText.gameObject.SetActive( true );
            m_RankText.text = Rank.ToString();
        }
        else if ( Rank > 0 )
        {
            Sprite sprite = UIManager.GetSprite( string.Format( "Rank/ios_img_main_ranking_rank{0}", Rank ) );
            if ( sprite != null )
            {
                m_RankBG.sprite = sprite;
                m_RankBG.gameObject.SetActive( true );
                m_RankText.gameObject.SetActive( false );
            }
        }
    }
}
