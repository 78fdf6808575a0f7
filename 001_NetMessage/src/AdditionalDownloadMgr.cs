using UnityEngine;

/// <summary>
/// Downloads that some stores add after the install. The program ships with all of its data, so
/// there is never anything left to fetch and the step is always at its end.
/// </summary>
public class AdditionalDownloadMgr : Singleton<AdditionalDownloadMgr>
{
    private int mDownloadCount = 0;
    private int mDoneCount = 0;

    public bool IsDone
    {
        get { return mDoneCount >= mDownloadCount; }
    }

    public bool IsLoadOrEnd()
    {
        return IsDone;
    }

    public float GetPercentageProgress()
    {
        return (mDownloadCount == 0) ? 100.0f : mDoneCount * 100.0f / mDownloadCount;
    }

    /// <summary>
    /// Shows the progress while something is being fetched.
    /// </summary>
    public void OnGUI()
    {
        if (IsDone)
            return;

        GUI.Label(new Rect(0, Screen.height - 20, Screen.width, 20), (int)GetPercentageProgress() + "%");
    }
}
