/*
 * Draws a button from a normal image, a pressed image and an optional disabled image, sizing its
 * rect once from the normal image times mImgScale. The touch handlers keep the press flag
 * mMouseDown. Each frame, GetImgName reads it together with mClicked and mEnable to pick the
 * image. An optional new mark is drawn over the face. InitDrawNewMark makes it either a static
 * badge or an animation that this button updates and releases itself, and mDrawNewMark decides
 * whether it shows.
 */
using UnityEngine;

/// <summary>
/// Image button with a normal, a pressed and a disabled image. The rect is the image size times
/// the draw scale mImgScale; a touch-up on an enabled button runs ClickAction.
/// </summary>
public class Gui2ImgBtn : GuiButton
{
    public enum eNEW_MARK_STATE
    {
        NEW_MARK_ANI,
        NEW_MARK_BASIC,
    }

    protected TexInfo mImageName;
    protected TexInfo mDownImageName;
    protected TexInfo mDisableImageName;
    protected TexInfo mTexInfo;
    // "push" badge drawn as the basic new mark
    protected TexInfo mNewMarkImage;

    /// <summary>
    /// Used both for the rect in BtnInit and for each draw, so changing it later resizes the
    /// drawing but not the rect.
    /// </summary>
    protected float mImgScale = 1.0f;
    protected float mAlpha = 1.0f;
    /// <summary>
    /// Held pressed state set through Clicked. The touch handlers leave it alone, unlike
    /// mMouseDown, so the down image stays until it is cleared.
    /// </summary>
    protected bool mClicked;
    protected bool mMouseDown;
    protected bool mEnable = true;

    protected bool mDrawNewMark;
    protected GuiControl mDrawNewMarkAni;
    protected eNEW_MARK_STATE mNewMarkState = eNEW_MARK_STATE.NEW_MARK_BASIC;
    protected Vector2 mNewMarkPos;

    public Gui2ImgBtn(GuiControl parent, string imgName, string downImage, TextureMgr.AlignOPT alignOpt, float marginx, float marginy,
        ConstEHeader.EHTYPE eType = ConstEHeader.EHTYPE.GUI_EVENT_NONE, float scale = 1.0f)
        : base(parent, eType)
    {
        mImageName = TaiManager.Instance.GetInfo(imgName);
        mDownImageName = TaiManager.Instance.GetInfo(downImage);
        mNewMarkImage = TaiManager.Instance.GetInfo("ios_img_push_small");
        mImgScale = scale;

        BtnInit(parent, alignOpt, marginx, marginy);
    }

    public virtual void BtnInit(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
    {
        mTexInfo = mImageName;
        OriginalInfo info;
        if (mTexInfo == null)
        {
            // Without a normal image, the rect has zero width and height at the aligned position.
            info = TextureMgr.AdjRect(parent.ControlRt, alignOpt, marginx, marginy, 0, 0);
        }
        else
        {
            // For example, a 100 by 40 image at scale 1.5 gives a 150 by 60 rect.
            info = TextureMgr.AdjRect(parent.ControlRt, alignOpt, marginx, marginy, mTexInfo.Width * mImgScale, mTexInfo.Height * mImgScale);
        }

        Init(parent, info);
    }

    public bool Enable
    {
        get { return mEnable; }
        set
        {
            mEnable = value;
            // Dropping the press here keeps a button that is disabled mid-touch from staying drawn
            // down.
            if (!mEnable)
                mMouseDown = false;
        }
    }

    public bool Clicked
    {
        get { return mClicked; }
        set { mClicked = value; }
    }

    public bool MouseDown
    {
        get { return mMouseDown; }
        set { mMouseDown = value; }
    }

    public Rect GetRect
    {
        get { return mRect; }
    }

    public GuiControl GetParent()
    {
        return mParentControl;
    }

    public void SetButtonTexInfo(string imgName, string downImage)
    {
        mImageName = TaiManager.Instance.GetInfo(imgName);
        mDownImageName = TaiManager.Instance.GetInfo(downImage);
        // The rect keeps the size of the image it was built with; only what is drawn changes.
        mTexInfo = mImageName;
    }

    public void SetButtonDisableTexInfo(string disableImage)
    {
        mDisableImageName = TaiManager.Instance.GetInfo(disableImage);
    }

    protected virtual TexInfo GetImgName()
    {
        // The disabled image wins only when one is set. Otherwise a disabled button is drawn with
        // the normal or down image, as its flags say.
        if (!mEnable && mDisableImageName != null)
            return mDisableImageName;

        return (mMouseDown || mClicked) ? mDownImageName : mImageName;
    }

    #region new mark
    public void InitDrawNewMark(eNEW_MARK_STATE state, Vector2 pos)
    {
        mNewMarkState = state;
        mNewMarkPos = pos;

        if (mDrawNewMarkAni != null)
        {
            // Destroying the old animation first keeps a repeated call from leaving one running.
            mDrawNewMarkAni.Destroy(false);
            mDrawNewMarkAni = null;
        }

        // The animated mark is kept out of the child list; this button updates and draws it.
        if (mNewMarkState == eNEW_MARK_STATE.NEW_MARK_ANI)
            mDrawNewMarkAni = new GuiOneShotAni(null, "TinyAni/new_small", pos, null, true);

        // Brings the new animation's visibility in line with mDrawNewMark at once.
        UpdateDrawNewMark();
    }

    public void SetDrawNewMarkPos(Vector2 pos)
    {
        mNewMarkPos = pos;

        GuiOneShotAni ani = mDrawNewMarkAni as GuiOneShotAni;
        if (ani != null)
            ani.SetAniPos(pos);

        UpdateDrawNewMark();
    }

    public void UpdateDrawNewMark()
    {
        if (mDrawNewMarkAni == null)
            return;

        if (mDrawNewMark)
            mDrawNewMarkAni.Show();
        else
            mDrawNewMarkAni.Hide();
    }

    protected void DrawNewMark(Material mat)
    {
        if (mNewMarkState == eNEW_MARK_STATE.NEW_MARK_ANI)
        {
            if (mDrawNewMarkAni != null)
                mDrawNewMarkAni.Draw(mat);
        }
        else
        {
            // The static badge is drawn at its own size with its top-left at mNewMarkPos, not
            // scaled by mImgScale.
            TextureMgr.Instance.DrawInfo(mNewMarkImage, mNewMarkPos, TextureMgr.AlignOPT.LEFT_TOP);
        }
    }
    #endregion

    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);

        // The animation advances only while the mark shows, so a hidden mark resumes where it
        // stopped.
        if (mDrawNewMarkAni != null && mDrawNewMark)
            mDrawNewMarkAni.Update(timeElapsed);
    }

    public override void Draw(Material mat)
    {
        // The face is drawn first and the mark next, and base.Draw comes last, so whatever the
        // base draws lands over both.
        TexInfo texInfo = GetImgName();
        TextureMgr.Instance.DrawInfo(texInfo, new Vector2(mRect.x, mRect.y), new Vector2(mImgScale, mImgScale), new Color(1, 1, 1, mAlpha),
                                    TextureMgr.AlignOPT.LEFT_TOP);

        if (mDrawNewMark)
        {
            DrawNewMark(mat);
        }

        base.Draw(mat);
    }

    public override bool onTap_1(Vector2 position)
    {
        // A disabled button never shows pressed, though the tap still passes on to the base.
        if (mEnable)
            mMouseDown = true;

        return base.onTap_1(position);
    }

    public override bool onTouchUp_1(Vector2 position)
    {
        // Cleared before the enable check, so a button disabled during the touch is released too.
        mMouseDown = false;

        // A disabled button takes the touch but runs no click.
        if (!mEnable)
            return true;

        return base.onTouchUp_1(position);
    }

    public override bool onTouchCanceled()
    {
        mMouseDown = false;
        return base.onTouchCanceled();
    }

    public override void onDestroy()
    {
        if (mDrawNewMarkAni != null)
        {
            // The animation sits outside the child list, so it is released here.
            mDrawNewMarkAni.ReleaseAll();
            mDrawNewMarkAni = null;
        }
        base.onDestroy();
    }
}
