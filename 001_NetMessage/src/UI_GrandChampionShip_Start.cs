/*
 * Start screen for the match chosen in GrandChampionShipManager. OnEnter shows and fills only the
 * info panel whose index equals that match's type and hides the rest; back returns to the
 * championship main screen.
 */
using UnityEngine;

public class UI_GrandChampionShip_Start : UI_GrandChampionShip
{
    public ChampionShipInfoUIBase[] m_ChampionUI = new ChampionShipInfoUIBase[2];

    public override void OnEnter()
    {
        base.OnEnter();
        for (int i = 0; i < m_ChampionUI.Length; ++i)
        {
            // If the type is not below the array length, every panel stays hidden.
            int type = (int)Singleton<GrandChampionShipManager>.Instance.SelectChampionShipMatch.MatchType;
            if (i == type)
            {
                m_ChampionUI[i].gameObject.SetActive(true);
                m_ChampionUI[i].SetUI(Singleton<GrandChampionShipManager>.Instance.SelectChampionShipMatch);
            }
            else
                m_ChampionUI[i].gameObject.SetActive(false);
        }
    }

    #region SwipeBack
    public override bool OnBackButton()
    {
        Singleton<GrandChampionShipManager>.Instance.OnGrandMain();
        return true;
    }
    #endregion

}
