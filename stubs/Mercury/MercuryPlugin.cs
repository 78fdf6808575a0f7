// Stand-in for the Mercury notice web-view plugin: it keeps the user id; there is no web view here, so no notice page
// is shown.
public static class MercuryPlugin
{
    public enum ePageType
    {
        NOTICE,
    }

    public static class MercuryView
    {
        public enum Position
        {
            IGNRORE,
        }
    }

    public static string UserID = string.Empty;

    public static void SetUserID(string userID)
    {
        UserID = userID;
    }

    public static void Show(long uid, int page, string param = "")
    {
    }

    public static void ForcedShow(long uid)
    {
    }
}
