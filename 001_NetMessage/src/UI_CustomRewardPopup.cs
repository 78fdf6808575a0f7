using UnityEngine;

/// <summary>
/// Reward table popup of a custom competition. Init(true) shows the ranking rewards, Init(false)
/// the round rewards; the two tabs switch between them.
/// </summary>
public class UI_CustomRewardPopup : UIBase
{
    public GameObject m_RankingRoot;
    public GameObject m_RoundRoot;

    public bool m_bRanking = true;

    public void Init(bool bRanking)
    {
        m_bRanking = bRanking;
        if (m_RankingRoot != null) m_RankingRoot.SetActive(m_bRanking);
        if (m_RoundRoot != null) m_RoundRoot.SetActive(!m_bRanking);
    }

    public void OnTabRanking() { Init(true); }

    public void OnTabRound() { Init(false); }

    public void OnClose()
    {
        UIManager.Instance.Pop(false);
    }
}
