/*
 * Shows a received emoticon in a left- or right-facing bubble. SetEmotion loads the icon, plays
 * its sound and starts a 3000 ms timer. Update counts the timer down, and Draw shows the bubble
 * only while time is left and the bubble lies inside EmotionMgr's band.
 */
using UnityEngine;

/// <summary>
/// Old GUI: the bubble beside a player's button that shows the emoticon the player sent, for a
/// few seconds, inside the vertical band EmotionMgr clips to.
/// </summary>
public class UI_EmotionRecvBtn : GuiControl
{
    public enum eEMORION_DIR
    {
        LEFT,
        RIGHT,
    }

    /// <summary>
    /// Given in milliseconds, the same unit Update's elapsed time is subtracted in.
    /// </summary>
    private const int SHOW_TIME = 3000;

    private float mScale;
    private TexInfo mBG;
    private TexInfo mEmotion;
    private int mShowTime = 0;

    public UI_EmotionRecvBtn(GuiControl parent, int emotionId, float marginx, float marginy, eEMORION_DIR dir, TextureMgr.AlignOPT alignOpt, float scale = 1f)
    {
        mScale = scale;
        mBG = TaiManager.Instance.GetInfo(dir == eEMORION_DIR.LEFT ? "ios_img_emoticon_balloon_left" : "ios_img_emoticon_balloon_right");
        // A missing balloon image gives a zero-size control.
        float w = (mBG != null) ? mBG.Width * scale : 0f;
        float h = (mBG != null) ? mBG.Height * scale : 0f;
        Init(parent, TextureMgr.AdjRect(parent.ControlRt, alignOpt, marginx, marginy, w, h));

        // A negative id builds the bubble without an emoticon until SetEmotion is called.
        if (emotionId >= 0)
        {
            SetEmotion(emotionId);
        }
    }

    public void SetEmotion(int emotionId)
    {
        EmotionIconInfo info = Singleton<EmotionMgr>.Instance.GetEmotionIconInfo(emotionId);
        // An unknown id keeps the previous emoticon and its remaining time.
        if (info == null)
            return;

        mEmotion = TaiManager.Instance.GetInfo(info._strImgName);
        // A new emoticon restarts the full show time, even if one is still showing.
        mShowTime = SHOW_TIME;
        EffectSoundManager.Instance.PlayOneShot(info._strSoundName, 1.0f);
    }

    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);
        if (mShowTime > 0)
        {
            mShowTime -= timeElapsed;
        }
    }

    public override void Draw(Material mat)
    {
        if (mShowTime <= 0 || mEmotion == null)
            return;

        // Rows scrolled out of the list band show no bubble.
        EmotionMgr mgr = Singleton<EmotionMgr>.Instance;
        // Clipping applies only when the band is set, meaning max is above min. The whole bubble
        // must fit inside it: a bubble at y 100 with a minimum of 120 is hidden.
        if (mgr.EmotionClipYMax > mgr.EmotionClipYMin && (mRect.y < mgr.EmotionClipYMin || mRect.y + mRect.height > mgr.EmotionClipYMax))
            return;

        TextureMgr.Instance.DrawInfo(mBG, mRect.x, mRect.y, Vector2.one * mScale, Color.white, TextureMgr.AlignOPT.LEFT_TOP);
        TextureMgr.Instance.DrawInfo(mEmotion, mRect.center.x, mRect.center.y, Vector2.one * mScale, Color.white, TextureMgr.AlignOPT.CENTER_MID);
        // Child controls are drawn only when the bubble itself is drawn.
        base.Draw(mat);
    }
}
