using UnityEngine;

/// <summary>
/// Screen of a PvP tournament round (old GUI): the round's 1:1 lobby over the whole canvas, and the round's play shop.
/// </summary>
public class UI_PVPTournamentBase : GuiControl
{
    public UI_LobbyPVPTournament m_Lobby;

    public UI_PVPTournamentBase(GuiControl parent)
    {
        Init(parent, TextureMgr.AdjRect(new Rect(0, 0, Screen.width, Screen.height)));
        m_Lobby = new UI_LobbyPVPTournament(this);

        // the round's play shop (its ticket fee) over the page, whose start enters the match, as the mode's network
        // notice does (UINetworkMessageBox.GameModePvPTournament)
        if (Singleton<PlayShopMgr>.Instance.IsLevelCheck())
        {
            Singleton<PlayShopMgr>.Instance.SetMultiPlayShopItem(false);
            new UI_PlayShop2();
        }
        else
        {
            CPlayerManager.EnterPVPTournamentMatch();
        }
    }
}
