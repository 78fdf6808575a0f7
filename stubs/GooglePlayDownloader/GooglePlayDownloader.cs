// Stand-in for the Google Play expansion-file (OBB) downloader plugin: there is no external storage and no expansion
// file here, so no path is found, no file exists and nothing is fetched.
public static class GooglePlayDownloader
{
    public static string GetExpansionFilePath()
    {
        return null;
    }

    public static string GetMainOBBPath(string expansionFilePath)
    {
        return null;
    }

    public static string GetPatchOBBPath(string expansionFilePath)
    {
        return null;
    }

    public static bool IsExistsMainOBB(string expansionFilePath)
    {
        return false;
    }

    public static bool IsExistsPatchOBB(string expansionFilePath)
    {
        return false;
    }

    public static void FetchOBB()
    {
    }

    // The version code of the installed package: none is installed here.
    public static int GetVersionCode()
    {
        return 0;
    }
}
