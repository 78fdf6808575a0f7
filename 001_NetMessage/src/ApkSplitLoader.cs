/*
 * Finds the Google Play expansion (OBB) file and loads it through Unity's WWW cache, sharing a
 * loading state and progress through static members. Initialize starts a fetch when the main OBB
 * is absent. LoadMainObb is a coroutine that waits for the cache, polls until the OBB path
 * appears, then loads it once, moving pState from start to Load to End. StartLoad sets End
 * directly without loading.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SocialPlatforms;
using UnityEngine.Networking;

public class ApkSplitLoader
{
    static string expPath;
    /// <summary>
    /// Static, so the load runs at most once per process; a later LoadMainObb run polls the path
    /// again and then skips the load.
    /// </summary>
    static bool downloadStarted;
    static WWW www;
    public static eLoadingProgress pState = eLoadingProgress.Max;

    public static void Initialize()
    {
        Debug.Log("Initialize #1");

        string path = GooglePlayDownloader.GetExpansionFilePath();
        if (!GooglePlayDownloader.IsExistsMainOBB(path))
        {
            GooglePlayDownloader.FetchOBB();
        }
        
        Debug.Log("Initialize #2");
    }

    public static void StartLoad(MonoBehaviour mb)
    {
        Debug.Log("StartLoad #1");

		pState = eLoadingProgress.End;

		Debug.Log("StartLoad #2");
    }

    public static IEnumerator LoadMainObb()
    {
        Debug.Log("LoadMainObb #0");
        
        while( !Caching.ready )
            yield return null;

        Debug.Log("LoadMainObb #1");

        pState = eLoadingProgress.start;

        Debug.Log("LoadMainObb #2");

        string mainPath = null;

        // Polls every half second until GetMainOBBPath returns a non-null path, with no limit on
        // the number of tries.
        do
        {
            Debug.Log("LoadMainObb #3");

            yield return new WaitForSeconds(0.5f);
            expPath = GooglePlayDownloader.GetExpansionFilePath();
            mainPath = GooglePlayDownloader.GetMainOBBPath(expPath);
            Debug.Log("mainPath : " + mainPath);
        }
        while( mainPath == null );

        Debug.Log("LoadMainObb #4");

        if( !downloadStarted )
        {
            Debug.Log("LoadMainObb #5");

            downloadStarted = true;

            pState = eLoadingProgress.Load;

            string uri = "file://" + mainPath;

            Debug.Log("downloading : " + uri);
            Debug.Log("version code : " + GooglePlayDownloader.GetVersionCode());
            // The version code is the cache version, so a file already cached under the same code
            // is taken from the cache.
            www = WWW.LoadFromCacheOrDownload(uri, GooglePlayDownloader.GetVersionCode() );


            yield return www;

            Debug.Log("LoadMainObb #6");

            pState = eLoadingProgress.End;

            if (www.error != null)
                Debug.Log("www error : " + www.error);
            else
                Debug.Log("load success");

            // Unload resources
            www = null;

            Debug.Log("LoadMainObb #7");
        }
    }

    /// <summary>
    /// Gives 0 before the load starts and again after it ends, because www is set to null once the
    /// request finishes.
    /// </summary>
    public static float GetProgress()
    {
        if (www != null )
            return www.progress;
        else
            return 0.0f;
    }

    public static void OnGUI()
    {
    }
}
