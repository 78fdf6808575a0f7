/*
 * Ranking screen with one tab per match type. The enum value is the index into both
 * m_ChampionShipRank and m_Tab, so both arrays must be ordered like the enum. Initalize hides
 * every panel and clears every tab. It then builds and shows the panel of the chosen type and
 * records that type in m_CurrentType.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_GrandChampionShip_Rank : UI_GrandChampionShip
{
    public ChampionShipRankingUIBase[] m_ChampionShipRank;

    public Toggle[] m_Tab;

    GrandChampionShipMatchInfo.eMatchType m_CurrentType;

    public GrandChampionShipMatchInfo.eMatchType CurrentType
    {
        get { return m_CurrentType; }
    }

    public override void OnEnter()
    {
        base.OnEnter();
        // On the first entry m_CurrentType holds its default value; later entries reopen the last
        // tab shown.
        Initalize(m_CurrentType);
    }

    public override void OnReflesh()
    {
        m_ChampionShipRank[(int)m_CurrentType].OnReflesh();
        base.OnReflesh();
    }

    void Initalize(GrandChampionShipMatchInfo.eMatchType type)
    {
        for (int i = 0; i < m_ChampionShipRank.Length; ++i)
        {
            m_ChampionShipRank[i].gameObject.SetActive(false);
            m_Tab[i].isOn = false;
        }

        m_ChampionShipRank[(int)type].SetRankingUI();
        m_ChampionShipRank[(int)type].gameObject.SetActive(true);
        m_Tab[(int)type].isOn = true;
        m_CurrentType = type;
    }

    #region Event Handler
    public void OnRankNormal()
    {
        // Choosing the tab that is already shown does nothing, so the panel is not rebuilt.
        if (m_CurrentType == GrandChampionShipMatchInfo.eMatchType.NORMAL)
            return;

        Initalize(GrandChampionShipMatchInfo.eMatchType.NORMAL);
    }

    public void OnRankFinal()
    {
        if (m_CurrentType == GrandChampionShipMatchInfo.eMatchType.FINAL)
            return;

        Initalize(GrandChampionShipMatchInfo.eMatchType.FINAL);
    }
    #endregion
    #region SwipeBack
    public override bool OnBackButton()
    {
        Singleton<GrandChampionShipManager>.Instance.OnGrandMain();
        return true;
    }

    public override void OnSubInvoke()
    {
        UIManager.Instance.SetSwitchGUIEnable(UIManager.eGUIType.UGUI, true);
    }
    #endregion
}
