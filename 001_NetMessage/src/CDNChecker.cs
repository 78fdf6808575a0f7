using UnityEngine;

/// <summary>
/// Holds what the CDN link server answered (address and file of the version info) and reports
/// when the download check is over: SetEnd sets DownLoadOK and hands the start back to the title
/// object, whose OldStart begins the patch step.
/// </summary>
public class CDNChecker : SingletonMonoBehaviour<CDNChecker>
{
    private titleobject mTitleObj = null;

    public string mUrl = string.Empty;
    public string mFileName = string.Empty;
    public string mClientType = string.Empty;
    public int mFileSize = 0;
    public string mMD5 = string.Empty;

    private bool mDownLoadOK = false;
    public bool DownLoadOK
    {
        get { return mDownLoadOK; }
    }

    public void SetTitleObj(titleobject obj)
    {
        mTitleObj = obj;
    }

    public void SetData(string url, string fileName, string clientType, int fileSize, string md5)
    {
        mUrl = url;
        mFileName = fileName;
        mClientType = clientType;
        mFileSize = fileSize;
        mMD5 = md5;
    }

    public void SetEnd()
    {
        if (mDownLoadOK)
            return;

        mDownLoadOK = true;
        Singleton<LogManager>.Instance.Log("CDNChecker : download check done");

        if (mTitleObj != null)
        {
            mTitleObj.OldStart();
        }
    }

    /// <summary>
    /// Called when the title object goes away with the title scene. The checker itself stays:
    /// DownLoadOK is read for the rest of the run.
    /// </summary>
    public void DestroyObj()
    {
        mTitleObj = null;
    }
}
