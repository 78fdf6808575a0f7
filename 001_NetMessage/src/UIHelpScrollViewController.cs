/*
 * Fills the help scroll view with the pages for the index that UIHelpPage sets, keeping only pages
 * in the current locale or in Korean_KorRep.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIHelpScrollViewController : InfinityScrollViewController
{
    private HelpStruct.HELP_BTN_INDEX mIndex;

    public HelpStruct.HELP_BTN_INDEX Index
    {
        get { return mIndex; }
        set { mIndex = value; }
    }

    public override void AddChild()
    {
        // 해당 메뉴에 맞는 도움말 
        List<HelpPageData> pageData = HelpManager.Instance.GetPageData(Index);

        // A null list from HelpManager adds no cells.
        if (pageData != null)
        {
            NetMessage.eLANGUAGE_CODE language = OptionManager.Instance.m_kCurOption.m_eLocale;

            foreach (HelpPageData v in pageData)
            {
                // Korean_KorRep pages are added for every locale, so for a locale L a list holding
                // one Korean_KorRep page and one L page yields two cells.
                if (v.m_eLanguage == NetMessage.eLANGUAGE_CODE.Korean_KorRep ||
                    v.m_eLanguage == language)
                {
                    m_InfinityScrollView.AddChild(m_InfinityScrollView.m_Prefabs[0].gameObject, v);
                }                
            }
        }
    }
}
