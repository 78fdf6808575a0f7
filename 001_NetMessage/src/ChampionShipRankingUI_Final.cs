/*
 * Final-match ranking panel. SetRankingUI points the scroll view at FINAL rankings, clears the
 * cached final ranks, requests the first page from index 0 and fills the player's own row. Paging
 * runs from the end-of-scroll callback, which requests the next page starting at the number of
 * cached entries. m_StopPacket allows one request at a time, and paging stops once FinalRank + 50
 * entries are cached.
 */
using UnityEngine;
using UnityEngine.UI;
using NetMessage;

public class ChampionShipRankingUI_Final : ChampionShipRankingUIBase 
{
    public GrandChampionShipRankCell_Final m_MyInfo;

    public override void SetRankingUI()
    {
        m_RankingScrollView.type = GrandChampionShipMatchInfo.eMatchType.FINAL;
        m_RankingScrollView.ReLoadData();
        // Registering only when no callback is set keeps repeated calls from replacing an existing
        // one.
        if (m_RankingScrollView.ScrollView.EndScrollCallback == null)
        {
            m_RankingScrollView.ScrollView.EndScrollCallback = OnEndAddScroll;
        }
        
        // Cleared before the request so FinalRankDic.Count, used later as the next start index,
        // counts only this load.
        GrandChampionShipManager.Instance.FinalRankDic.Clear();
        Singleton<CNetwork>.Instance.GAME_REQ_GRAND_CAMPIONSHIP_FINAL_RANK_INFO(0);
        SetMyInfo();
        // The base resets m_StopPacket and reloads the list a second time.
        base.SetRankingUI();
    }

    public override void SetMyInfo()
    {
        GrandChampionShipMatchInfo matchInfo = Singleton<GrandChampionShipManager>.Instance.GrandMatchList.Find(rx => rx.MatchType == GrandChampionShipMatchInfo.eMatchType.FINAL);

        // The own row is hidden in the LOCK and BEFORE_OPEN phases and shown otherwise, including
        // when GrandMatchList has no FINAL match.
        bool empty = false;
        if (matchInfo != null)
        {
            GrandChampionShipManager.eMatchState eMatchState = GrandChampionShipManager.Instance.GetPreGrandMatchState(matchInfo);
            switch (eMatchState)
            {
                case GrandChampionShipManager.eMatchState.LOCK_GRADE:
                case GrandChampionShipManager.eMatchState.LOCK_PRE_MATCH_EMPTY:
                case GrandChampionShipManager.eMatchState.LOCK_CUTOFF:
                case GrandChampionShipManager.eMatchState.LOCK_RANK:
                case GrandChampionShipManager.eMatchState.BEFORE_OPEN:
                    empty = true;
                    break;
            }
        }

        if (empty)
        {
            m_MyInfo.gameObject.SetActive(false);
        }
        else
        {
            NetMessage.GRANDCHAMPION_FINAL_RANK myFinalRank = GrandChampionShipManager.Instance.GetMyFinalRank();
            m_MyInfo.SetData(myFinalRank);
            m_MyInfo.gameObject.SetActive(true);
        }
    }

    public override void OnReflesh()
    {
        m_RankingScrollView.ReLoadData();

        SetMyInfo();
    }

    void OnEndAddScroll()
    {
        //패킷을 보낸 상태라면 이벤트 동작 X
        if (m_StopPacket)
        {
            return;
        }
        // Example: FinalRank 30 gives a limit of 80; with 60 entries cached it requests from 60,
        // and with 80 it sends nothing. The flag set below stays true until the base SetRankingUI
        // resets it.
        int iMyRankLimit = Singleton<GrandChampionShipManager>.Instance.FinalRank + 50;
        int iRankCount = Singleton<GrandChampionShipManager>.Instance.FinalRankDic.Count;
        if (iMyRankLimit <= iRankCount)
        {
            return;
        }

        int startIndex = iRankCount;
        Singleton<CNetwork>.Instance.GAME_REQ_GRAND_CAMPIONSHIP_FINAL_RANK_INFO(startIndex);
        m_StopPacket = true;
    }
}
