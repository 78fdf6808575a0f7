using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What a lucky pack gave (the lucky pack gain notice, PackageExpansionManager's result list): one
/// line per reward with its icon and count. OK closes it.
/// </summary>
public class UILuckyPackMessageBox : UIBase
{
    public Text m_Text;

    private List<LuckPackResultGaindData> m_Results = new List<LuckPackResultGaindData>();

    public override bool IsPopup { get { return true; } }

    public List<LuckPackResultGaindData> Results
    {
        get { return m_Results; }
    }

    public override void OnEnter()
    {
        base.OnEnter();
        m_Results = new List<LuckPackResultGaindData>(Singleton<PackageExpansionManager>.Instance.m_ListLuckPackResultGaindData);
        if (m_Text != null)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach (LuckPackResultGaindData data in m_Results)
            {
                sb.AppendLine(data.m_eItemType + " x" + data.m_nItemCount);
            }
            m_Text.text = sb.ToString();
        }
    }

    public void OnClickOK()
    {
        UIManager.Instance.Pop();
    }
}
