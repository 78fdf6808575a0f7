/*
 * Help popup: UIHelpPage hands a help-button index to its scroll controller and reloads it, and
 * each HelpCellView sets the Image on its own object to the Help folder image named by its page.
 */
using UnityEngine;

public class HelpCellView : InfinityCell
{
    private HelpPageData mData;
    private UnityEngine.UI.Image m_HelpImage;

    public override void SetData(params object[] data)
    {
        mData = data[0] as HelpPageData;

        m_HelpImage = gameObject.GetComponent<UnityEngine.UI.Image>();

        if (m_HelpImage != null)
        {
            m_HelpImage.sprite = UIManager.GetSprite(string.Format("Help/{0}", mData.m_sImgName));
        }
    }
}

public class UIHelpPage : UIBase
{
    public UIHelpScrollViewController m_UIHelpScrollViewController;

    public override bool IsPopup { get { return true; } }

    public void Initalize(HelpStruct.HELP_BTN_INDEX btnIdx)
    {
        // Index is set before ReLoadData because the controller's AddChild reads it.
        m_UIHelpScrollViewController.Index = btnIdx;

        m_UIHelpScrollViewController.ReLoadData(false);
    }
}
