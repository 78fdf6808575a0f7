/*
 * Fills in the percentage and description texts of one chance-rule entry for the lucky box. SetUI
 * first lets the base class populate the entry. It then picks a pair of localization keys from the
 * item type in m_itemType and, for equipment, from the grade in m_Grade. Each matched branch calls
 * UIManager.Instance.SetSelectLangaugeLocalText twice with the same info.GuideText, once for
 * m_PercentageText and once for m_Description.
 */
using UnityEngine;
using NetMessage;

public class ChanceRuleUI_Lucky : ChanceRuleUI
{
    public override void SetUI(ChanceGuideInfo info)
    {
        // This runs before the switches, so they read the inherited m_itemType and m_Grade as the
        // base call leaves them.
        base.SetUI(info);

        // There is no default branch, so an item type other than weapon, armour, pet equipment,
        // package and use leaves both texts unset by this override.
        switch (m_itemType)
        {
            // Weapon, armour and pet equipment share one grade-based branch. For example, armour
            // at RARE_RANK selects "Lucky Box_Rare_Percent" and "Lucky Box_Rare_Desc".
            case NetMessage.eITEM_TYPE.ITEM_TYPE_WEAPON:   //무기
            case NetMessage.eITEM_TYPE.ITEM_TYPE_ARMOUR:   //방어구
            case NetMessage.eITEM_TYPE.ITEM_TYPE_PET_EQUIP: //펫 장비
                {
                    // Only the six listed ranks set text; any other m_Grade value falls out of the
                    // switch with neither text set here.
                    switch (m_Grade)
                    {
                        case NetMessage.eITEM_RANK.NORMAL_RANK:
                            {
                                UIManager.Instance.SetSelectLangaugeLocalText(m_PercentageText, info.GuideText, "Lucky Box_Normal_Percent");
                                UIManager.Instance.SetSelectLangaugeLocalText(m_Description, info.GuideText, "Lucky Box_Normal_Desc");
                            }
                            break;
                        case NetMessage.eITEM_RANK.ADVANCED_RANK:
                            {
                                UIManager.Instance.SetSelectLangaugeLocalText(m_PercentageText, info.GuideText, "Lucky Box_Advanced_Percent");
                                UIManager.Instance.SetSelectLangaugeLocalText(m_Description, info.GuideText, "Lucky Box_Advanced_Desc");
                            }
                            break;
                        case NetMessage.eITEM_RANK.RARE_RANK:
                            {
                                UIManager.Instance.SetSelectLangaugeLocalText(m_PercentageText, info.GuideText, "Lucky Box_Rare_Percent");
                                UIManager.Instance.SetSelectLangaugeLocalText(m_Description, info.GuideText, "Lucky Box_Rare_Desc");
                            }
                            break;
                        case NetMessage.eITEM_RANK.UNIQUE_RANK:
                            {
                                UIManager.Instance.SetSelectLangaugeLocalText(m_PercentageText, info.GuideText, "Lucky Box_Unique_Percent");
                                UIManager.Instance.SetSelectLangaugeLocalText(m_Description, info.GuideText, "Lucky Box_Unique_Desc");
                            }
                            break;
                        case NetMessage.eITEM_RANK.LEGEND_RANK:
                            {
                                UIManager.Instance.SetSelectLangaugeLocalText(m_PercentageText, info.GuideText, "Lucky Box_Legend_Percent");
                                UIManager.Instance.SetSelectLangaugeLocalText(m_Description, info.GuideText, "Lucky Box_Legend_Desc");
                            }
                            break;
                        case NetMessage.eITEM_RANK.ULTIMATE_RANK:
                            {
                                UIManager.Instance.SetSelectLangaugeLocalText(m_PercentageText, info.GuideText, "Lucky Box_Ultimate_Percent");
                                UIManager.Instance.SetSelectLangaugeLocalText(m_Description, info.GuideText, "Lucky Box_Ultimate_Desc");
                            }
                            break;
                    }

                }
                break;
            // Package items ignore m_Grade and always get the Fashion key pair.
            case NetMessage.eITEM_TYPE.ITEM_TYPE_PACKAGE:   //코스튬
                {
                    UIManager.Instance.SetSelectLangaugeLocalText(m_PercentageText, info.GuideText, "Lucky Box_Fashion_Percent");
                    UIManager.Instance.SetSelectLangaugeLocalText(m_Description, info.GuideText, "Lucky Box_Fashion_Desc");
                }
                break;
            // Use items likewise ignore m_Grade and get the Use key pair.
            case NetMessage.eITEM_TYPE.ITEM_TYPE_USE:     //소비
                {
                    UIManager.Instance.SetSelectLangaugeLocalText(m_PercentageText, info.GuideText, "Lucky Box_Use_Percent");
                    UIManager.Instance.SetSelectLangaugeLocalText(m_Description, info.GuideText, "Lucky Box_Use_Desc");
                }
                break;
        }


    }
}
