using UnityEngine;

/// <summary>
/// Popup that shows the fame point gained in world career: the point before (m_nBeforeFamePoint)
/// and now (m_nFamePoint). Closing clears the before-point so the popup is not shown again.
/// </summary>
public class WorldCareerRewardPopup : UIBase
{
    public UIText m_BeforePoint;
    public UIText m_CurrentPoint;
    public UIText m_GainPoint;

    public override void OnEnter()
    {
        base.OnEnter();
        WorldCareerManager mgr = Singleton<WorldCareerManager>.Instance;
        int before = Mathf.Max(0, mgr.m_nBeforeFamePoint);
        if (m_BeforePoint != null) m_BeforePoint.text = before.ToString();
        if (m_CurrentPoint != null) m_CurrentPoint.text = mgr.m_nFamePoint.ToString();
        if (m_GainPoint != null) m_GainPoint.text = string.Format("+{0}", mgr.m_nFamePoint - before);
    }

    public void OnClose()
    {
        Singleton<WorldCareerManager>.Instance.m_nBeforeFamePoint = -1;
        UIManager.Instance.Pop(false);
    }
}
