/*
 * Extends the vertical scroll view with paging and an optional vertical scroll bar. Each re-layout
 * passes the new content height and start offset to the bar. DrawControl draws the clipped content
 * first, then calls the DrawIgnoreClip hook only while the view is shown.
 */
using UnityEngine;

/// <summary>
/// GuiScrollY_EX1 with pages of mPageSize, an optional scroll bar (GuiScrollImgY) that follows the
/// offset, and DrawIgnoreClip for drawing outside the clipped view.
/// </summary>
public class GuiScrollY_EX2 : GuiScrollY_EX1
{
    protected GuiScrollImgY mScrollImg;

    public GuiScrollY_EX2(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey, float pageSize)
        : base(parent, alignOpt, marginx, marginy, sizex, sizey, pageSize)
    {
    }

    public GuiScrollImgY ScrollImg
    {
        get { return mScrollImg; }
        set
        {
            mScrollImg = value;
            // Re-running the layout passes the current content height and offset to the newly
            // assigned bar at once.
            ResetScrolledControl();
        }
    }

    public void MakeScroll(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizey)
    {
        mScrollImg = new GuiScrollImgY(parent, alignOpt, marginx, marginy, 10, sizey, mRect.height);
        ResetScrolledControl();
    }

    public void SetPage(int page)
    {
        // Pages move the content upward, so offsets are negative: page 2 with mPageSize 300 gives
        // SetPos(-600).
        SetPos(-page * mPageSize);
    }

    public override void ResetScrolledControl()
    {
        base.ResetScrolledControl();

        if (mScrollImg != null)
        {
            mScrollImg.SetControlHeight((int)mControlHeight);
            // The bar is refreshed after the base layout, so it reads the updated mControlHeight.
            mScrollImg.SetParentPos(StartY);
        }
    }

    public virtual void DrawIgnoreClip()
    {
    }

    public override void DrawControl(Material mat)
    {
        base.DrawControl(mat);

        if (mIsShow)
            DrawIgnoreClip();
    }
}
