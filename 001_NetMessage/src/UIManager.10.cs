/// <summary>
/// The popup before a game mode is entered.
/// </summary>
public partial class UIManager
{
    /// <summary>
    /// Warns of the account's network state; its OK goes on into the given mode.
    /// </summary>
    public UINetworkMessageBox CreateNetworkMessageBox(GameModeInfo gamemode)
    {
        UINetworkMessageBox popup = Push<UINetworkMessageBox>("MessageBox/UINetworkMessageBox", false, false);
        popup.Initalize(gamemode);
        return popup;
    }
}
