using UnityEngine;

/// <summary>
/// Vertical scroll bar of a list: a thin track with a thumb whose length is the visible share of
/// the content and whose place follows the list offset.
/// </summary>
public class GuiScrollImgY : GuiControl
{
    private float mViewHeight;
    private float mContentHeight;
    private float mParentPos;

    public GuiScrollImgY(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float width, float height, float viewHeight)
    {
        OriginalInfo info = TextureMgr.AdjRect(parent.ControlRt, alignOpt, marginx, marginy, width, height);
        Init(parent, info);

        mViewHeight = viewHeight;
    }

    public void SetInit(float viewHeight)
    {
        mViewHeight = viewHeight;
        mParentPos = 0;
    }

    public void SetControlHeight(int contentHeight)
    {
        mContentHeight = contentHeight;
    }

    // The list offset: 0 at the top, negative when scrolled down.
    public void SetParentPos(float pos)
    {
        mParentPos = pos;
    }

    public override void Draw(Material mat)
    {
        // Nothing to show while the whole content fits.
        if (mContentHeight <= mViewHeight || mViewHeight <= 0)
            return;

        float thumbHeight = Mathf.Max(mRect.height * mViewHeight / mContentHeight, mRect.width);
        float rate = Mathf.Clamp01(-mParentPos / (mContentHeight - mViewHeight));
        float thumbY = mRect.y + (mRect.height - thumbHeight) * rate;

        TextureMgr.Instance.DrawSolidRect(mRect, new Color(0f, 0f, 0f, 0.3f));
        TextureMgr.Instance.DrawSolidRect(new Rect(mRect.x, thumbY, mRect.width, thumbHeight), new Color(1f, 1f, 1f, 0.6f));

        base.Draw(mat);
    }
}
