/*
 * Popup listing a match's rewards. Initalize hides every reward panel, sets the match icon and
 * title, then fills and shows the panel indexed by the match type.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_GrandChampionShip_Reward : UIBase
{
    public Image m_MatchIcon;
    public UIText m_Title;

    public ChampionShipRewardUIBase[] m_ChampionShipReward;
    public override bool IsPopup
    {
        get{ return true; }
    }

    public override void OnEnter()
    {
        base.OnEnter();

    }

    public void Initalize(GrandChampionShipMatchInfo matchInfo)
    {
        for (int i = 0; i < m_ChampionShipReward.Length; ++i)
        {
            m_ChampionShipReward[i].gameObject.SetActive(false);
        }
        // The file number is MatchIndex minus one, two digits wide: MatchIndex 3 loads
        // ios_grand_list_icon_02.
        m_MatchIcon.sprite = UIManager.GetSprite(string.Format("Grand_championship/ios_grand_list_icon_{0:D2}",matchInfo.MatchIndex - 1));
        m_Title.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2647",false),Singleton<LocalizedMgr>.Instance.GetLocalText(matchInfo.MatchTitle,false));
        m_ChampionShipReward[(int)matchInfo.MatchType].SetUI(matchInfo);
        m_ChampionShipReward[(int)matchInfo.MatchType].gameObject.SetActive(true);
    }

}
