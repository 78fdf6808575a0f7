// Stand-in for the in-house offer-wall module's script: no offer wall is available here, so it never asks the game to
// reload rewards (mDBReloadFlag stays 0).
public static class DRATADEXOfferwallScripts
{
    public static int mDBReloadFlag = 0;
    public static string UserID = string.Empty;

    public static void Init(string uid)
    {
        UserID = uid;
    }
}
