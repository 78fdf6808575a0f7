// Stand-in for the Singular attribution SDK's script: it keeps the user id; events and purchases are reported nowhere,
// as there is no tracking service here.
public static class SingularScript
{
    public static string UserID = string.Empty;

    public static void SetUserID(string userID)
    {
        UserID = userID;
    }

    public static void SendEvent(string eventName)
    {
    }

    public static void SendPurchase(string eventName, string itemName, string receiptData, string receipt, double revenue, string currency, string orderID)
    {
    }
}
