using System;
using UnityEngine;

/// <summary>
/// The asset bundle step of the start. The program's data ships with it, so there is nothing to
/// download: every check ends at once in the End state and bundle lookups find nothing, which
/// sends ResourceLoader to Resources.
/// </summary>
public class BundleManager : SingletonMonoBehaviour<BundleManager>
{
    public enum e_BundleState
    {
        Wait_Popup,
        DownLoading,
        Loading,
        AddDownLoading,
        End,
    }

    public e_BundleState m_State = e_BundleState.Loading;
    public float m_Progress = 0f;

    // Size of the pending download, shown in the download question.
    public string DownLoadSize = "0";
    public int DownLoadBundleCount = 0;
    public int CntDounLoadBundle = 0;

    /// <summary>
    /// True while the bundles are the ones shipped with the program, so the CDN answer ends the
    /// check without looking for a newer bundle.
    /// </summary>
    public bool IsFirstBundle
    {
        get { return DownLoadBundleCount == 0; }
    }

    /// <summary>
    /// Checks the CDN for newer bundles; with none to fetch the check ends.
    /// </summary>
    public void CheckBundle()
    {
        SetEnd();
        CDNChecker.Instance.SetEnd();
    }

    /// <summary>
    /// Loads the bundles, then calls onComplete.
    /// </summary>
    public void StartBundle(Action onComplete)
    {
        SetEnd();
        if (onComplete != null)
        {
            onComplete();
        }
    }

    private void SetEnd()
    {
        CntDounLoadBundle = DownLoadBundleCount;
        m_Progress = 1f;
        m_State = e_BundleState.End;
    }

    public float GetProgress()
    {
        return m_Progress;
    }

    public float GetFileProgress()
    {
        return (DownLoadBundleCount == 0) ? 1f : (float)CntDounLoadBundle / DownLoadBundleCount;
    }

    public T GetObject<T>(string name) where T : UnityEngine.Object
    {
        return null;
    }

    /// <summary>
    /// True while bundles added later are still being fetched.
    /// </summary>
    public bool IsAddDownloader()
    {
        return CntDounLoadBundle < DownLoadBundleCount;
    }

    public bool GetAddDownLoadCheck()
    {
        return IsAddDownloader();
    }
}
