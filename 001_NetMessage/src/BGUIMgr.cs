using UnityEngine;

/// <summary>
/// Drives the background camera ("UIBGCamera" with UICamera_BG): which image it shows, the rating
/// mark, and whether it draws at all. mError makes it show the download error popup.
/// </summary>
public class BGUIMgr : Singleton<BGUIMgr>
{
    public bool mError = false;

    private UICamera_BG GetBGCamera()
    {
        GameObject obj = GameObject.Find("UIBGCamera");
        if (obj == null)
            return null;

        return obj.GetComponent<UICamera_BG>();
    }

    /// <summary>
    /// Shows the image on the background camera, which is set to the given depth and turned on
    /// (the end of a loading screen turns it off).
    /// </summary>
    public void SetBG(TexInfo info, int depth)
    {
        UICamera_BG bgCamera = GetBGCamera();
        if (bgCamera == null)
            return;

        bgCamera.SetBG(info);

        Camera camera = bgCamera.GetComponent<Camera>();
        if (camera != null)
        {
            camera.depth = depth;
            camera.enabled = true;
        }
    }

    /// <summary>
    /// The background of a room: the image of its course, or the lobby background for a course
    /// kept hidden.
    /// </summary>
    public void SetRoomBG(int courseId, bool bWaitingRoom, bool bObserver, bool bBlindCourse)
    {
        TexInfo info = null;
        if (bBlindCourse == false)
        {
            CCourseIndexEntity course = CCourseData.Instance.GetCourseIndexData(courseId);
            if (course != null)
            {
                info = TaiManager.Instance.GetInfo(course.m_sCourseImage1);
            }
        }

        if (info == null)
        {
            info = Singleton<LobbyScriptMgr>.Instance.GetBGTexInfo("ui_main_back_a");
        }

        SetBG(info, -4);
    }

    public void SetUsingRating(bool bOn)
    {
        UICamera_BG bgCamera = GetBGCamera();
        if (bgCamera != null)
        {
            bgCamera.SetUsingRating(bOn);
        }
    }

    public void ActiveCam(bool bShow)
    {
        UICamera_BG bgCamera = GetBGCamera();
        if (bgCamera == null)
            return;

        Camera camera = bgCamera.GetComponent<Camera>();
        if (camera != null)
        {
            camera.enabled = bShow;
        }
    }
}
