using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Clipped horizontal pager whose pages are stop offsets given by AddStopPosition instead of a
/// fixed page width. Children stand side by side from the current offset; a drag moves them at
/// dragRate times the finger and a release slides to the next stop in the drag direction.
/// </summary>
public class GuiScrollCostomPage : GuiControl
{
    protected List<float> mStopPositions = new List<float>();
    protected float mScrollX;
    protected float mDragRate;
    protected int mCurPage;
    protected bool mAniState;

    private bool mFirstDrag = true;
    private float mDragStartX;

    public GuiScrollCostomPage(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, int sizex, float sizey,
        float dragRate, int startPage)
    {
        OriginalInfo info = TextureMgr.AdjRect(parent.ControlRt, alignOpt, marginx, marginy, sizex, sizey);
        Init(parent, info);

        mUseGesture = true;
        mUseClipRect = true;
        mDragRate = dragRate;
        mCurPage = startPage;
    }

    public void AddStopPosition(float pos)
    {
        mStopPositions.Add(pos);

        // The offset of the first page is known once its stop is added.
        if (mStopPositions.Count - 1 == mCurPage)
        {
            mScrollX = pos;
            AlignChild();
        }
    }

    public void SetPage(int page)
    {
        if (page < 0 || page >= mStopPositions.Count)
            return;

        mCurPage = page;
        mScrollX = mStopPositions[page];
        mAniState = false;
        AlignChild();
    }

    public int GetCurPage()
    {
        return mCurPage;
    }

    // The page whose stop is nearest to the offset, also while the pager moves.
    public int GetCurMovingPage()
    {
        int nearest = mCurPage;
        float best = float.MaxValue;
        for (int i = 0; i < mStopPositions.Count; ++i)
        {
            float dist = Mathf.Abs(mStopPositions[i] - mScrollX);
            if (dist < best)
            {
                best = dist;
                nearest = i;
            }
        }
        return nearest;
    }

    protected void AlignChild()
    {
        float x = 0.0f;
        for (int i = 0; i < mChildren.Count; ++i)
        {
            GuiControl child = mChildren[i];
            child.ResetPosition(new Vector2(mRect.x + mScrollX + x, child.ControlRt.y));
            x += child.ControlRt.width;
        }
    }

    protected override void AddChild(GuiControl childControl)
    {
        base.AddChild(childControl);

        childControl.UseDragGestureX = false;
        AlignChild();
    }

    public override void ResetPosition()
    {
        base.ResetPosition();
        AlignChild();
    }

    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);

        if (!mAniState || mCurPage >= mStopPositions.Count)
            return;

        float goal = mStopPositions[mCurPage];
        mScrollX += (goal - mScrollX) * Mathf.Min(1f, timeElapsed / 48f);
        if (Mathf.Abs(goal - mScrollX) < 1f)
        {
            mScrollX = goal;
            mAniState = false;
        }
        AlignChild();
    }

    public override bool onTap_1(Vector2 position)
    {
        mAniState = false;
        return true;
    }

    public override bool onDrag_1(Gesture_1drag h)
    {
        if (!base.onDrag_1(h))
            return false;

        if (mFirstDrag)
        {
            mFirstDrag = false;
            mAniState = false;
            mDragStartX = mScrollX;
        }

        mScrollX = mDragStartX + (h.Pos.x - h.DragStartpos.x) * mDragRate;
        AlignChild();
        return true;
    }

    public override bool onTouchUp_1(Vector2 position)
    {
        if (!mFirstDrag && mStopPositions.Count > 0)
        {
            int page = GetCurMovingPage();
            // A short drag still turns one page in its direction.
            if (page == mCurPage)
            {
                if (mScrollX < mDragStartX)
                    page++;
                else if (mScrollX > mDragStartX)
                    page--;
            }
            mCurPage = Mathf.Clamp(page, 0, mStopPositions.Count - 1);
            mAniState = true;
        }
        mFirstDrag = true;
        return true;
    }

    public override bool onTouchCanceled()
    {
        mFirstDrag = true;
        return true;
    }
}
