using UnityEngine;
using gs;

/// <summary>
/// The image drawn behind the scene: a background texture, or while the gauge runs the captured
/// frame of the scene.
/// </summary>
public class BGImgMgr : SingletonMonoBehaviour<BGImgMgr>
{
    private BGCAMERAMODE mMode = BGCAMERAMODE.BGCAMERAMODE_NOUSE;
    private Texture mTexture = null;
    private bool mCapture = false;

    public BGCAMERAMODE Mode
    {
        get { return mMode; }
    }

    public void SetBackgroundMode(BGCAMERAMODE mode, Texture texture = null, bool bCapture = false)
    {
        mMode = mode;
        mTexture = texture;
        mCapture = bCapture;
    }

    void OnGUI()
    {
        if (mTexture == null || mMode == BGCAMERAMODE.BGCAMERAMODE_NOUSE)
            return;

        // The lowest GUI depth that is drawn first, so everything else is on top of it.
        GUI.depth = 1000;
        ScaleMode scale = (mMode == BGCAMERAMODE.BGCAMERAMODE_NONE_MATCH_ASPECT || mCapture) ? ScaleMode.StretchToFill : ScaleMode.ScaleAndCrop;
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), mTexture, scale);
    }
}
