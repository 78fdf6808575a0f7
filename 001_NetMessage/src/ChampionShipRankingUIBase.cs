/*
 * Base for championship ranking panels: SetRankingUI clears the request-pending flag m_StopPacket
 * and reloads the list, and the other virtual methods are empty hooks.
 */
using UnityEngine;
using UnityEngine.UI;
using NetMessage;

public class ChampionShipRankingUIBase : MonoBehaviour
{
    public GrandChampionShipRankScrollViewController m_RankingScrollView;
    public bool m_StopPacket = false;
    public virtual void SetRankingUI()
    {
        m_StopPacket = false;
        m_RankingScrollView.ReLoadData();
    }

    public virtual void SetMyInfo()
    {

    }

    public virtual void OnReflesh()
    {

    }

    public virtual void Update()
    {

    }
}
