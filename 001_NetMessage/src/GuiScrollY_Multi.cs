using UnityEngine;

/// <summary>
/// GuiScrollY_EX2 that lays its children out in rows of mLine, gap design units apart in both
/// directions; a row is as tall as its tallest child.
/// </summary>
public class GuiScrollY_Multi : GuiScrollY_EX2
{
    protected int mLine;
    protected float mGap;

    public GuiScrollY_Multi(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey,
        float pageSize, int line, float gap)
        : base(parent, alignOpt, marginx, marginy, sizex, sizey, pageSize)
    {
        mLine = Mathf.Max(1, line);
        mGap = gap * SCALE;
    }

    public override void ResetScrolledControl()
    {
        // The constructor body has not run yet while rows are added from a base constructor.
        int line = Mathf.Max(1, mLine);

        mControlHeight = 0.0f;
        float x = 0.0f;
        float rowHeight = 0.0f;
        for (int i = 0; i < mChildren.Count; ++i)
        {
            if (i > 0 && i % line == 0)
            {
                mControlHeight += rowHeight + mGap;
                x = 0.0f;
                rowHeight = 0.0f;
            }

            GuiControl child = mChildren[i];
            child.ResetPosition(new Vector2(mRect.x + x, mRect.y + mControlHeight + mStartY));
            x += child.ControlRt.width + mGap;
            rowHeight = Mathf.Max(rowHeight, child.ControlRt.height);
        }
        mControlHeight += rowHeight + mDummyOffset;

        if (mScrollImg != null)
        {
            mScrollImg.SetControlHeight((int)mControlHeight);
            mScrollImg.SetParentPos(StartY);
        }
    }
}
