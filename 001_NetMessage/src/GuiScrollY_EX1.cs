using UnityEngine;

/// <summary>
/// Clipped vertical list: children are stacked from the top in the order they were added, and a
/// one-finger drag scrolls them. mStartY is the scroll offset, 0 at the top and negative when
/// scrolled down; after the finger lifts the list coasts and springs back inside its range.
/// </summary>
public class GuiScrollY_EX1 : GuiControl
{
    protected float mStartY;
    protected float mPageSize;
    protected float mControlHeight;
    protected float mHeightOffset;
    protected float mDummyOffset;
    // last drag step, kept as the coasting speed after release
    protected float mDragDist;

    protected bool mFirstDrag = true;
    protected bool mDragging;
    private float mDragStartY;

    public GuiScrollY_EX1(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey, float pageSize)
    {
        OriginalInfo info = TextureMgr.AdjRect(parent.ControlRt, alignOpt, marginx, marginy, sizex, sizey);
        Init(parent, info);

        mUseGesture = true;
        mUseClipRect = true;
        mPageSize = pageSize * SCALE;
    }

    public float StartY
    {
        get { return mStartY; }
    }

    // Lowest offset the list may rest at.
    protected float MinStartY
    {
        get { return Mathf.Min(0, mRect.height - mControlHeight); }
    }

    public void AlignChild()
    {
        ResetScrolledControl();
    }

    public void SetPos(float pos)
    {
        mStartY = pos;
        mDragDist = 0;
        ResetScrolledControl();
    }

    public virtual void ResetScrolledControl()
    {
        mControlHeight = 0.0f;
        for (int i = 0; i < mChildren.Count; ++i)
        {
            GuiControl child = mChildren[i];
            child.ResetPosition(new Vector2(child.ControlRt.x, mRect.y + mControlHeight + mStartY));
            mControlHeight += child.ControlRt.height + mHeightOffset;
        }
        mControlHeight += mDummyOffset;
    }

    protected override void AddChild(GuiControl childControl)
    {
        base.AddChild(childControl);

        // Vertical drags on a row go to the list.
        childControl.UseDragGestureY = false;
        // A row that is laid out again by its own Init is put back in its slot.
        ResetScrolledControl();
    }

    protected override void PostDelChildControl(GuiControl childControl)
    {
        base.PostDelChildControl(childControl);
        ResetScrolledControl();
    }

    public override void ResetPosition()
    {
        base.ResetPosition();
        ResetScrolledControl();
    }

    public override void ResetPosition(Vector2 position)
    {
        base.ResetPosition(position);
        ResetScrolledControl();
    }

    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);

        if (mDragging)
            return;

        float oldStartY = mStartY;
        float minY = MinStartY;

        if (mDragDist != 0)
        {
            mStartY += mDragDist * timeElapsed / 16f;
            mDragDist *= Mathf.Pow(0.9f, timeElapsed / 16f);
            if (Mathf.Abs(mDragDist) < 0.5f || mStartY > 0 || mStartY < minY)
                mDragDist = 0;
        }

        if (mDragDist == 0)
        {
            // Springs back a third of the way each 16 ms and snaps within one pixel.
            float goal = Mathf.Clamp(mStartY, minY, 0);
            if (mStartY != goal)
            {
                mStartY += (goal - mStartY) * Mathf.Min(1f, timeElapsed / 48f);
                if (Mathf.Abs(goal - mStartY) < 1f)
                    mStartY = goal;
            }
        }

        if (mStartY != oldStartY)
            ResetScrolledControl();
    }

    public override void Draw(Material mat)
    {
        // Rows outside the view are skipped.
        for (int i = 0; i < mChildren.Count; ++i)
        {
            Rect rt = mChildren[i].ControlRt;
            if (rt.yMax < mRect.y || rt.y > mRect.yMax)
                continue;

            mChildren[i].DrawControl(mat);
        }
    }

    public override GuiControl FindControl(Vector2 pos)
    {
        if (!mIsShow || !IsContains(pos))
            return null;

        // While coasting a touch stops the list instead of pressing a row.
        if (mDragDist != 0)
            return this;

        return base.FindControl(pos);
    }

    public override bool onTap_1(Vector2 position)
    {
        mDragDist = 0;
        return true;
    }

    public override bool onDrag_1(Gesture_1drag h)
    {
        if (!base.onDrag_1(h))
            return false;

        if (mFirstDrag)
        {
            mFirstDrag = false;
            mDragging = true;
            mDragStartY = mStartY;
        }

        float newStartY = mDragStartY + (h.Pos.y - h.DragStartpos.y);
        mDragDist = newStartY - mStartY;
        mStartY = newStartY;

        ResetScrolledControl();
        return true;
    }

    public override bool onTouchUp_1(Vector2 position)
    {
        mFirstDrag = true;
        mDragging = false;
        return true;
    }

    public override bool onTouchCanceled()
    {
        mFirstDrag = true;
        mDragging = false;
        return true;
    }
}
