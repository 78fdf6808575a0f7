/*
 * Fills the normal-match ranking screen. SetRankingUI writes each normal match's subtitle, reloads
 * the inherited ranking scroll view for the NORMAL type, empties the manager's reserve-rank
 * dictionary and requests rankings from offset 0, then shows the player's own row. OnReflesh
 * reloads the list and the own row and sets the cut-off label. OnEndAddScroll requests the next
 * page of rankings when the list is scrolled to its end. The inherited m_StopPacket flag is set
 * after each page request, and while it is set no further page is requested.
 */
using System;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class ChampionShipRankingUI_Normal : ChampionShipRankingUIBase
{
    /// <summary>
    /// 일반 매치 타이틀 텍스트
    /// </summary>
    public UIText[] m_MatchText;
    /// <summary>
    /// Filled by OnReflesh with a localized format around the cut-off score; m_CutOffObj is hidden
    /// while the list has no cells.
    /// </summary>
    public UIText m_CutOffText;
    public GameObject m_CutOffObj;

    /// <summary>
    /// 내 랭킹 정보
    /// </summary>
    public GrandChampionShipRankCell_Normal m_MyInfo;

    public override void SetRankingUI()
    {
        // Only NORMAL matches are kept, in GrandMatchList order, so the i-th label gets the i-th
        // normal match's subtitle.
        var lstMatch = Singleton<GrandChampionShipManager>.Instance.GrandMatchList.FindAll(rx => rx.MatchType == GrandChampionShipMatchInfo.eMatchType.NORMAL);
        for ( int i = 0; i < m_MatchText.Length; ++i )
        {
            // Labels beyond the number of normal matches keep their old text; e.g. with 3 labels
            // and 2 normal matches the third is not touched.
            if ( lstMatch.Count <= i ) continue;
            m_MatchText[i].text = Singleton<LocalizedMgr>.Instance.GetLocalText( lstMatch[i].MatchSubTitle );
        }
        m_RankingScrollView.type = GrandChampionShipMatchInfo.eMatchType.NORMAL;
        m_RankingScrollView.ReLoadData( false );

        // The handler is assigned only when none is set, so repeated SetRankingUI calls don't
        // replace an existing one.
        if ( m_RankingScrollView.ScrollView.EndScrollCallback == null )
        {
            m_RankingScrollView.ScrollView.EndScrollCallback = OnEndAddScroll;
        }
        // Emptying the dictionary before the offset-0 request makes its Count equal to the number
        // of ranks received so far, which OnEndAddScroll uses as the next offset.
        Singleton<GrandChampionShipManager>.Instance.ReserveRankDic.Clear();
        Singleton<CNetwork>.Instance.GAME_REQ_GRAND_CAMPIONSHIP_RESERVE_RANK_INFO( 0 );

        SetMyInfo();

        base.SetRankingUI();
    }

    public override void SetMyInfo()
    {
        if ( !Singleton<GrandChampionShipManager>.Instance.IsGrade() )
        {
            m_MyInfo.gameObject.SetActive( false );
        }
        else
        {
            var myRank = Singleton<GrandChampionShipManager>.Instance.GetMyReserveRank();
            Singleton<LogMgrEX>.Instance.AddLog( "myRank - hubuid : " + myRank.hubUniqueId + " / country : " + Singleton<HubProfileTexMgr>.Instance.GetCountry( myRank.hubUniqueId ) + " / url : " + Singleton<HubProfileTexMgr>.Instance.GetUrl( myRank.hubUniqueId ), "myrank" );

            m_MyInfo.SetData( myRank );
            m_MyInfo.gameObject.SetActive( true );
        }
        base.SetMyInfo();
    }

    public override void OnReflesh()
    {
        m_RankingScrollView.ReLoadData( false );
        SetMyInfo();
        string strCutOff = string.Empty;
        if ( m_RankingScrollView.ScrollView.CellArray.Count == 0 )
        {
            m_CutOffObj.SetActive( false );
        }
        else
        {
            m_CutOffObj.SetActive( true );
            // A stored cut-off of exactly 36 is not shown as is; the score is instead computed by
            // GetCutOff from the last normal match's course CutScore and the player's tee
            // position.
            if ( Singleton<GrandChampionShipManager>.Instance.ReserveCutOffScore == 36 )
            {
                var normalMatchInfo = Singleton<GrandChampionShipManager>.Instance.GrandMatchList.FindLast( rx => rx.MatchType == GrandChampionShipMatchInfo.eMatchType.NORMAL );
                var gamInfo = Singleton<GrandChampionShipManager>.Instance.GetChampionShipGameInfo( normalMatchInfo.MatchIndex );
                var courseInfo = Singleton<GrandChampionShipManager>.Instance.GetCourseInfo( gamInfo.matchIndex, gamInfo.tournamentId );
                var cutOffScore = Singleton<GrandChampionShipManager>.Instance.GetCutOff(courseInfo.CutScore, gamInfo.teePosition);
                strCutOff = CUtil.Instance.GetScoreToString( cutOffScore );
                m_CutOffText.text = string.Format( Singleton<LocalizedMgr>.Instance.GetLocalText( "SOURCECODE_2664", false ), strCutOff );
            }
            else
            {
                strCutOff = CUtil.Instance.GetScoreToString( Singleton<GrandChampionShipManager>.Instance.ReserveCutOffScore );
                m_CutOffText.text = string.Format( Singleton<LocalizedMgr>.Instance.GetLocalText( "SOURCECODE_2664", false ), strCutOff );
            }            
        }
        
    }

    /// <summary>
    /// 스크롤의 끝부분에 도달했을 때 데이터 추가 요청
    /// </summary>
    void OnEndAddScroll()
    {
        if ( m_StopPacket ) return;

        // Paging stops once the held count reaches FinalRank + 50; e.g. FinalRank 100 gives a
        // limit of 150, so with 150 entries held no request is sent.
        var cutoffRank = Singleton<GrandChampionShipManager>.Instance.FinalRank + 50;
        var count = Singleton<GrandChampionShipManager>.Instance.ReserveRankDic.Count;
        if ( cutoffRank <= count )
            return;

        // The next page starts at the number of entries already held, e.g. 40 held entries request
        // from offset 40.
        var GameIdx = count;
        Singleton<CNetwork>.Instance.GAME_REQ_GRAND_CAMPIONSHIP_RESERVE_RANK_INFO( GameIdx );
        m_StopPacket = true;
    }
}
