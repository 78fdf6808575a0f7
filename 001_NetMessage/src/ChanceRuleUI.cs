using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One line of a chance-rule page: the rate and description of the item type and grade set on
/// it. The page (UI_ChanceRuleBase) calls SetUI on each of its lines.
/// </summary>
public class ChanceRuleUI : MonoBehaviour
{
    public NetMessage.eITEM_TYPE m_itemType;
    public NetMessage.eITEM_RANK m_Grade;

    public Text m_PercentageText;
    public Text m_Description;

    public virtual void SetUI(ChanceGuideInfo info)
    {
    }
}
