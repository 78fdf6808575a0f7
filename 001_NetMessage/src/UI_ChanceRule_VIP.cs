/*
 * Sets the VIP title text from the guide info, under a key that begins "Vip Box", then runs base
 * initialization.
 */
using UnityEngine;

public class UI_ChanceRule_VIP : UI_ChanceRuleBase
{

    public override void SetData(params object[] data)
    {
        ChanceGuideInfo chanceInfo = data[0] as ChanceGuideInfo;
        UIManager.Instance.SetSelectLangaugeLocalText(m_TitleText, chanceInfo.GuideText, "Vip Box_Percent");
        base.Initalize(chanceInfo);
    }
}
