using UnityEngine;

/// <summary>
/// Result popups of enchanting, composing and overflow.
/// </summary>
public partial class UIManager
{
    public UIEnchantResultMessageBox CreateEnchantResultPopup()
    {
        UIEnchantResultMessageBox popup = Push<UIEnchantResultMessageBox>("MessageBox/UIEnchantResultMessageBox", false, false);
        popup.InitPopup();
        return popup;
    }

    public UIComposeSuccessResultMessageBox CreateComposeSuccessPopup()
    {
        UIComposeSuccessResultMessageBox popup = Push<UIComposeSuccessResultMessageBox>("MessageBox/UIComposeSuccessResultMessageBox", false, false);
        popup.InitPopup();
        return popup;
    }

    public UIComposeFailResultMessageBox CreateComposeFailPopup()
    {
        UIComposeFailResultMessageBox popup = Push<UIComposeFailResultMessageBox>("MessageBox/UIComposeFailResultMessageBox", false, false);
        popup.InitPopup();
        return popup;
    }

    public UIOverflowSuccessResultMessageBox CreateOverflowSuccessPopup()
    {
        UIOverflowSuccessResultMessageBox popup = Push<UIOverflowSuccessResultMessageBox>("MessageBox/UIOverflowSuccessResultMessageBox", false, false);
        popup.InitPopup();
        return popup;
    }

    public UIOverflowFailResultMessageBox CreateOverflowFailPopup()
    {
        UIOverflowFailResultMessageBox popup = Push<UIOverflowFailResultMessageBox>("MessageBox/UIOverflowFailResultMessageBox", false, false);
        popup.InitPopup();
        return popup;
    }

    public UIOverflowCompleteMessageBox CreateOverflowCompletePopup()
    {
        UIOverflowCompleteMessageBox popup = Push<UIOverflowCompleteMessageBox>("MessageBox/UIOverflowCompleteMessageBox", false, false);
        popup.InitPopup();
        return popup;
    }
}
