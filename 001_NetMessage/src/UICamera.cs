using System.Collections;
using UnityEngine;

/// <summary>
/// The camera the old GUI is drawn with: after the scene is rendered it draws the GuiManager
/// canvas, and it fetches the web images TaiManager asks for.
/// </summary>
public class UICamera : MonoBehaviour
{
    // Share of the screen left empty on each side for TV overscan (0.05 keeps the middle 90%).
    public static float msOverScanRate = 0.0f;

    private Material mMaterial = null;

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

    void Start()
    {
        mMaterial = ResourceLoader.Load("EzGUI/UIWhite Mat") as Material;
        TaiManager.Instance.SetCamObj(this);
    }

    void OnPostRender()
    {
        if (msOverScanRate != 0.0f)
        {
            GL.Viewport(new Rect(Screen.width * msOverScanRate, Screen.height * msOverScanRate,
                Screen.width * (1.0f - msOverScanRate * 2.0f), Screen.height * (1.0f - msOverScanRate * 2.0f)));
        }

        GuiManager.Instance.Draw(mMaterial);
    }

    public void LoadUrlImg(string url)
    {
        StartCoroutine(LoadUrlImgProc(url));
    }

    public void LoadUIdImg(long uid)
    {
        StartCoroutine(LoadUIdImgProc(uid));
    }

    IEnumerator LoadUrlImgProc(string url)
    {
        WWW www = new WWW(url);
        yield return www;

        if (string.IsNullOrEmpty(www.error) && www.texture != null)
        {
            TaiManager.Instance.ChangeImg(url, www.texture);
        }
        www.Dispose();
    }

    IEnumerator LoadUIdImgProc(long uid)
    {
        WWW www = new WWW(HubProfileTexMgr.Instance.GetUrl(uid));
        yield return www;

        if (string.IsNullOrEmpty(www.error) && www.texture != null)
        {
            TaiManager.Instance.ChangeHubImg(uid, www.texture);
        }
        www.Dispose();
    }
}
