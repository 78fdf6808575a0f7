/*
 * Sets the lucky-box title text from the guide info in data[0], then runs base initialization with
 * it.
 */
using UnityEngine;

public class UI_ChanceRule_Lucky : UI_ChanceRuleBase
{

    public override void SetData(params object[] data)
    {
        ChanceGuideInfo chanceInfo = data[0] as ChanceGuideInfo;

        UIManager.Instance.SetSelectLangaugeLocalText(m_TitleText, chanceInfo.GuideText, "Lucky Box_Percent");
        base.Initalize(chanceInfo);
    }
}
