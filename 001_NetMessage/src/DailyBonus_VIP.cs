/*
 * Declares private button, image and text fields for the VIP panel, which go to the base link
 * step. Initalize only calls the base.
 */
using UnityEngine;
using UnityEngine.UI;
using NetMessage;

public class DailyBonus_VIP : DailyBonusBase
{
    private Button m_Help;
    private Image   m_LevelImg;

    private Image   m_circleBG;
    private Image   m_circle;

    private Button m_InAppBuy;
    private UIText m_InAppPrice;

    public override void Initalize(params object[] obj)
    {
        base.Initalize(obj);
    }
}
