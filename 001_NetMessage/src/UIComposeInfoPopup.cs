/*
 * Fills the compose-info scroll view with the two guide texts for the main item's type, one for
 * each flag value passed to GetComposeGuildString, then reloads it; closing pops this UI off the
 * UIManager stack.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIComposeInfoPopup : UIBase {

    public ComposeInfo_ScrollViewController m_ComposeInfo_ScrollViewController;   
  
    public void InitPopup()
    {
        if (Singleton<EnchantManager>.Instance.MainItem == null)
            return;

        // Both data fields are set before ReLoadData so the reload sees the new texts; with no
        // main item the view keeps its earlier data.
        m_ComposeInfo_ScrollViewController.EXDuplicationData = Singleton<EnchantManager>.Instance.GetComposeGuildString(Singleton<EnchantManager>.Instance.MainItem.m_ItemType, false);
        m_ComposeInfo_ScrollViewController.DuplicationData = Singleton<EnchantManager>.Instance.GetComposeGuildString(Singleton<EnchantManager>.Instance.MainItem.m_ItemType, true);
        m_ComposeInfo_ScrollViewController.ReLoadData();
    }


    public void OnClose()
    {
        UIManager.Instance.Pop();
    }
}
