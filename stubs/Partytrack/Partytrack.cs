// Stand-in for the Partytrack install-tracking SDK: it keeps the app id it was started with (its ClientID); there is
// no tracking service here to report to.
public static class Partytrack
{
    public static int ClientID = 0;

    public static void start(int appId, string appKey)
    {
        ClientID = appId;
    }
}
