using UnityEngine;
using gs;

/// <summary>
/// Custom competition lobby: the competitions the server listed, filtered by kind (all, single,
/// team) on the tabs. The list answer refreshes it (SetConpetitionList).
/// </summary>
public class UI_CustomLobby : UIBase
{
    public UI_CustomConpetitionScrollView m_ScrollView;
    public FRIENDLY_MATCH_REMAKE_FILTER_TYPE m_eFilter = FRIENDLY_MATCH_REMAKE_FILTER_TYPE.FRIENDLY_MATCH_REMAKE_FILTER_TYPE_ALL;

    public void Init(FRIENDLY_MATCH_REMAKE_FILTER_TYPE eFilter)
    {
        m_eFilter = eFilter;
        SetConpetitionList();
    }

    public void SetConpetitionList()
    {
        if (m_ScrollView == null)
            return;
        // No list loaded yet is an empty list.
        m_ScrollView.Data = Singleton<CustomConpetitionMgr>.Instance.RefreshCustomMathToListFiltered(m_eFilter) ?? new System.Collections.Generic.List<NetMessage.CUSTOM_MATCH_INFO>();
        m_ScrollView.ReLoadData();
    }

    public void OnTabAll() { Init(FRIENDLY_MATCH_REMAKE_FILTER_TYPE.FRIENDLY_MATCH_REMAKE_FILTER_TYPE_ALL); }
    public void OnTabSingle() { Init(FRIENDLY_MATCH_REMAKE_FILTER_TYPE.FRIENDLY_MATCH_REMAKE_FILTER_TYPE_SINGLE); }
    public void OnTabTeam() { Init(FRIENDLY_MATCH_REMAKE_FILTER_TYPE.FRIENDLY_MATCH_REMAKE_FILTER_TYPE_TEAM); }

    // The create popup at the scale a player hosts at (the silver one: the data's user scale); its create hosts
    // the competition.
    public void OnCreate()
    {
        CustomConpetitionMgr mgr = Singleton<CustomConpetitionMgr>.Instance;
        mgr.SetUserOpenGrade(CUSTOMCONPETITION_SCALE.CUSTOMCONPETITION_SCALE_SILVER, 0);
        mgr.m_UI_CustomUserCreateConpetitionPopup = UIManager.Instance.Push<UI_CustomUserCreateConpetitionPopup>("Custom_Match/Custom_Match_Create", false, false);
        mgr.m_UI_CustomUserCreateConpetitionPopup.Init();
    }

    // Leaving this screen leaves the custom lobby on the server.
    protected virtual bool LeavesLobby { get { return true; } }

    public override void OnExit()
    {
        if (LeavesLobby)
            Singleton<CNetwork>.Instance.GAME_REQ_CUSTOM_MATCH_LOBBY_LEAVE();
        base.OnExit();
    }
}

/// <summary>
/// Finished custom competitions (their rankings): the same list screen over the finished list.
/// </summary>
public class UI_CustomRankingLobby : UI_CustomLobby
{
    protected override bool LeavesLobby { get { return false; } }
}
