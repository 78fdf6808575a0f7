using UnityEngine;

#region Exception
/// <summary>
/// Popup with the player's own count for each hall-of-fame condition and what it takes to enter.
/// </summary>
public class UI_HallofFame_FameTitleInfo : UIBase
{
    #region Data
    public UIText[] m_txtConditionTitle = new UIText[CONDITION_CNT];
    public UIText[] m_txtConditionValue = new UIText[CONDITION_CNT];
    private const int CONDITION_CNT = 4;
    #endregion

    #region Init
    public override bool IsPopup { get { return true; } }

    /// <summary>
    /// Condition slot i shows the count of fame kind i + 1, as the player info panel does.
    /// </summary>
    public void Init()
    {
        HallOfFameManager kManager = Singleton<HallOfFameManager>.Instance;
        for (int i = 0; i < CONDITION_CNT; i++)
        {
            if (i >= m_txtConditionTitle.Length || i >= m_txtConditionValue.Length || m_txtConditionTitle[i] == null || m_txtConditionValue[i] == null)
                continue;

            m_txtConditionTitle[i].text = Singleton<LocalizedMgr>.Instance.GetLocalText(string.Format("Fame_Info_List_{0:00}", i));
            int nClear = kManager.m_ListHallOfFameMainData.Count > i + 1 ? kManager.m_ListHallOfFameMainData[i + 1].m_nClearValue : 0;
            m_txtConditionValue[i].text = string.Format("{0} / {1}", kManager.m_HallOfFameClearData[i + 1], nClear);
        }
    }
    #endregion

    #region Logic
    public void OnClose()
    {
        Pop(false);
    }
    #endregion
}
#endregion
