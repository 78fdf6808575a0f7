// Stand-in for the Adways (Partytrack) tracking manager: it keeps the user it was configured with; payments are
// reported nowhere, as there is no tracking service here.
public class AdwaysMgr
{
    public int m_nClientID = 0;
    public string m_strUserID = string.Empty;

    public void SetConfigure(int clientID, string userID)
    {
        m_nClientID = clientID;
        m_strUserID = userID;
    }

    public void SendPayment(string itemName, int itemNum, string currency, double price)
    {
    }
}
