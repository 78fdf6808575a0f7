using NetMessage;

/// <summary>
/// The one-to-one match lobby's state between rounds: the result of the last round played (the
/// result camera poses the players by it).
/// </summary>
public class PVPLobbyManager : Singleton<PVPLobbyManager>
{
    private eHOLE_RESULT m_eLastGameResult = eHOLE_RESULT.NOTPLAY;

    public void SetLastGameResult(eHOLE_RESULT result)
    {
        m_eLastGameResult = result;
    }

    public eHOLE_RESULT GetLastGameResult()
    {
        return m_eLastGameResult;
    }
}
