using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A page of the chance-rule list (ChanceRuleUIScrollView): the title, then one ChanceRuleUI per
/// item type and grade.
/// </summary>
public class UI_ChanceRuleBase : InfinityCell
{
    public Text m_TitleText;

    /// <summary>
    /// Fills every line of the page in the language of the guide.
    /// </summary>
    protected void Initalize(ChanceGuideInfo info)
    {
        ChanceRuleUI[] lines = GetComponentsInChildren<ChanceRuleUI>(true);
        for (int i = 0; i < lines.Length; ++i)
            lines[i].SetUI(info);
    }
}
