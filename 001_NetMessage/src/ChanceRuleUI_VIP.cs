/*
 * Fills in the percentage and description texts of one chance-rule entry for the VIP box, using
 * localization keys that start with "Premium Box". After base.SetUI populates the entry, the item
 * type in m_itemType chooses the branch, and for equipment the grade in m_Grade chooses the key
 * pair. Every matched branch makes two SetSelectLangaugeLocalText calls through UIManager.Instance
 * with info.GuideText, one for m_PercentageText and one for m_Description.
 */
using UnityEngine;
using NetMessage;

public class ChanceRuleUI_VIP : ChanceRuleUI
{
    public override void SetUI(ChanceGuideInfo info)
    {
        // This must stay ahead of the switch, because m_itemType and m_Grade are inherited fields
        // and the branches read them as the base call leaves them.
        base.SetUI(info);

        // Types other than the five listed leave both texts unset by this override, since there is
        // no default branch.
        switch (m_itemType)
        {
            // Equipment kinds fall through to one shared grade switch. A pet equipment item at
            // LEGEND_RANK, for example, selects "Premium Box_Legend_Percent" and its matching
            // description key.
            case NetMessage.eITEM_TYPE.ITEM_TYPE_WEAPON:   //무기
            case NetMessage.eITEM_TYPE.ITEM_TYPE_ARMOUR:   //방어구
            case NetMessage.eITEM_TYPE.ITEM_TYPE_PET_EQUIP: //펫 장비
                {
                    // Ranks other than the six named ones match nothing here, so neither text is
                    // set for them.
                    switch (m_Grade)
                    {
                        case NetMessage.eITEM_RANK.NORMAL_RANK:
                            {
                                UIManager.Instance.SetSelectLangaugeLocalText(m_PercentageText, info.GuideText, "Premium Box_Normal_Percent");
                                UIManager.Instance.SetSelectLangaugeLocalText(m_Description, info.GuideText, "Premium Box_Normal_Decs");
                            }
                            break;
                        case NetMessage.eITEM_RANK.ADVANCED_RANK:
                            {
                                UIManager.Instance.SetSelectLangaugeLocalText(m_PercentageText, info.GuideText, "Premium Box_Advanced_Percent");
                                UIManager.Instance.SetSelectLangaugeLocalText(m_Description, info.GuideText, "Premium Box_Advanced_Decs");
                            }
                            break;
                        case NetMessage.eITEM_RANK.RARE_RANK:
                            {
                                UIManager.Instance.SetSelectLangaugeLocalText(m_PercentageText, info.GuideText, "Premium Box_Rare_Percent");
                                UIManager.Instance.SetSelectLangaugeLocalText(m_Description, info.GuideText, "Premium Box_Rare_Decs");
                            }
                            break;
                        case NetMessage.eITEM_RANK.UNIQUE_RANK:
                            {
                                UIManager.Instance.SetSelectLangaugeLocalText(m_PercentageText, info.GuideText, "Premium Box_Unique_Percent");
                                UIManager.Instance.SetSelectLangaugeLocalText(m_Description, info.GuideText, "Premium Box_Unique_Decs");
                            }
                            break;
                        case NetMessage.eITEM_RANK.LEGEND_RANK:
                            {
                                UIManager.Instance.SetSelectLangaugeLocalText(m_PercentageText, info.GuideText, "Premium Box_Legend_Percent");
                                UIManager.Instance.SetSelectLangaugeLocalText(m_Description, info.GuideText, "Premium Box_Legend_Decs");
                            }
                            break;
                        case NetMessage.eITEM_RANK.ULTIMATE_RANK:
                            {
                                UIManager.Instance.SetSelectLangaugeLocalText(m_PercentageText, info.GuideText, "Premium Box_Ultimate_Percent");
                                UIManager.Instance.SetSelectLangaugeLocalText(m_Description, info.GuideText, "Premium Box_Ultimate_Decs");
                            }
                            break;
                    }

                }
                break;
            // Package items skip the grade check entirely and always use the Fashion keys.
            case NetMessage.eITEM_TYPE.ITEM_TYPE_PACKAGE:   //코스튬
                {
                    UIManager.Instance.SetSelectLangaugeLocalText(m_PercentageText, info.GuideText, "Premium Box_Fashion_Percent");
                    UIManager.Instance.SetSelectLangaugeLocalText(m_Description, info.GuideText, "Premium Box_Fashion_Desc");
                }
                break;
            // Use items also skip the grade check and take the Use keys.
            case NetMessage.eITEM_TYPE.ITEM_TYPE_USE:     //소비
                {
                    UIManager.Instance.SetSelectLangaugeLocalText(m_PercentageText, info.GuideText, "Premium Box_Use_Percent");
                    UIManager.Instance.SetSelectLangaugeLocalText(m_Description, info.GuideText, "Premium Box_Use_Desc");
                }
                break;
        }


    }
}
