/// <summary>
/// The 1:1 (PvP, skins) lobby: whether the rival has come in, whether the versus mark shows, and
/// the last round's result for the result camera.
/// </summary>
public class PVPLobbyManager : Singleton<PVPLobbyManager>
{
    public bool RivalEntered = false;
    public bool isShowVS = false;
    public UI_LobbyPVPBase m_LobbyUI = null;

    private NetMessage.eHOLE_RESULT m_eLastGameResult = NetMessage.eHOLE_RESULT.DRAW;

    public void SetLastGameResult(NetMessage.eHOLE_RESULT eResult)
    {
        m_eLastGameResult = eResult;
    }

    public NetMessage.eHOLE_RESULT GetLastGameResult()
    {
        return m_eLastGameResult;
    }

    // The versus mark goes until the rival comes in.
    public void HideEffect()
    {
        isShowVS = false;
    }
}
