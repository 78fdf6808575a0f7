using UnityEngine;

/// <summary>
/// PvP ladder info popup with two tabs: the rules (info) and the weekly ranking rewards
/// (reward). The lobby's reward button opens it on the reward tab.
/// </summary>
public class UI_PVPMatch_Info_UGUI : UIBase
{
    public GameObject m_InfoRoot;
    public GameObject m_RewardRoot;
    public UIText[] m_RewardLines;

    public bool m_bReward = false;

    public override void OnEnter()
    {
        base.OnEnter();
        OnToggleInfo();
    }

    public void OnToggleInfo()
    {
        m_bReward = false;
        Apply();
    }

    public void OnToggleReward()
    {
        m_bReward = true;
        Apply();
    }

    void Apply()
    {
        if (m_InfoRoot != null) m_InfoRoot.SetActive(!m_bReward);
        if (m_RewardRoot != null) m_RewardRoot.SetActive(m_bReward);
    }

    public void OnClose()
    {
        UIManager.Instance.Pop(false);
    }
}
