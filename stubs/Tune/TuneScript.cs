// Stand-in for the Tune attribution SDK's script: it keeps the user id; events and purchases are reported nowhere,
// as there is no tracking service here.
public static class TuneScript
{
    public static string UserID = string.Empty;

    public static void SetUserID(string userID)
    {
        UserID = userID;
    }

    public static void SendEvent(string eventName)
    {
    }

    public static void SendPurchase(string eventName, string itemName, string receiptData, string receiptSignature, double revenue, string currency, string orderID)
    {
    }
}
