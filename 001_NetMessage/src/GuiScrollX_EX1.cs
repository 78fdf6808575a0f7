using UnityEngine;

/// <summary>
/// Clipped horizontal pager: children stand side by side, mWidthOffset apart, and a drag moves
/// them. On release the pager settles on a page of mPageSize; mStartX is the offset, 0 for page 0
/// and negative further right. Page dots are drawn under it while mDrawPage is set.
/// </summary>
public class GuiScrollX_EX1 : GuiControl
{
    protected float mStartX;
    protected float mPreStartX;
    protected float mPageSize;
    protected float mWidthOffset;
    protected float mControlWidth;

    protected int mTotalPage = 1;
    protected int mCurPage;
    protected int mMovePage;
    protected bool mDrawPage = true;

    // true while the pager slides to mMovePage
    protected bool mAniState;
    // one-page moves leave mMovePage on the page left of the offset
    protected bool mIsOnePageMove;
    protected bool mIsRightMove;

    protected bool mFirstDrag = true;
    private float mDragStartX;

    public GuiScrollX_EX1(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey,
        float pageSize, float widthOffset = 0f)
    {
        OriginalInfo info = TextureMgr.AdjRect(parent.ControlRt, alignOpt, marginx, marginy, sizex, sizey);
        Init(parent, info);

        mUseGesture = true;
        mUseClipRect = true;
        mPageSize = Mathf.Max(1f, pageSize * SCALE);
        mWidthOffset = widthOffset * SCALE;
    }

    public float StartX
    {
        get { return mStartX; }
    }

    public bool SetDrawPage
    {
        set { mDrawPage = value; }
    }

    protected virtual void ResetScrolledControl()
    {
        mControlWidth = 0.0f;
        for (int i = 0; i < mChildren.Count; ++i)
        {
            GuiControl child = mChildren[i];
            child.ResetPosition(new Vector2(mRect.x + mControlWidth + mStartX, child.ControlRt.y));
            mControlWidth += child.ControlRt.width + mWidthOffset;
        }

        float range = Mathf.Max(0, mControlWidth - mWidthOffset - mRect.width);
        mTotalPage = Mathf.CeilToInt(range / mPageSize - 0.01f) + 1;
        mCurPage = Mathf.Clamp(Mathf.RoundToInt(-mStartX / mPageSize), 0, mTotalPage - 1);
    }

    protected float GetPagePos(int page)
    {
        float range = Mathf.Max(0, mControlWidth - mWidthOffset - mRect.width);
        return -Mathf.Min(page * mPageSize, range);
    }

    protected override void AddChild(GuiControl childControl)
    {
        base.AddChild(childControl);

        // Horizontal drags on a page go to the pager.
        childControl.UseDragGestureX = false;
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

        if (!mAniState)
            return;

        int page = mMovePage;
        if (mIsOnePageMove && !mIsRightMove)
            page++;
        page = Mathf.Clamp(page, 0, mTotalPage - 1);

        float goal = GetPagePos(page);
        mStartX += (goal - mStartX) * Mathf.Min(1f, timeElapsed / 48f);
        if (Mathf.Abs(goal - mStartX) < 1f)
        {
            mStartX = goal;
            mAniState = false;
            mIsOnePageMove = false;
        }

        ResetScrolledControl();
    }

    public virtual void DrawPage()
    {
        if (mTotalPage <= 1)
            return;

        float size = 8f * SCALE;
        float gap = 6f * SCALE;
        float x = mRect.center.x - (mTotalPage * size + (mTotalPage - 1) * gap) / 2;
        float y = mRect.yMax + 6f * SCALE;
        for (int i = 0; i < mTotalPage; ++i)
        {
            Color color = (i == mCurPage) ? Color.white : new Color(1f, 1f, 1f, 0.35f);
            TextureMgr.Instance.DrawSolidRect(new Rect(x + i * (size + gap), y, size, size), color);
        }
    }

    public override void Draw(Material mat)
    {
        // Pages outside the view are skipped.
        for (int i = 0; i < mChildren.Count; ++i)
        {
            Rect rt = mChildren[i].ControlRt;
            if (rt.xMax < mRect.x || rt.x > mRect.xMax)
                continue;

            mChildren[i].DrawControl(mat);
        }
    }

    public override void DrawControl(Material mat)
    {
        base.DrawControl(mat);

        // The dots sit outside the clipped view.
        if (mIsShow && mDrawPage)
            DrawPage();
    }

    public override bool onTap_1(Vector2 position)
    {
        mAniState = false;
        mIsOnePageMove = false;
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
            mIsOnePageMove = false;
            mDragStartX = mStartX;
            mPreStartX = mStartX;
            // The drag's touch-up comes here to settle, not to the page it began on (a page keeps it).
            GuiManager.Instance.SelectedControl = this;
        }

        mStartX = mDragStartX + (h.Pos.x - h.DragStartpos.x);
        ResetScrolledControl();
        return true;
    }

    public override bool onTouchUp_1(Vector2 position)
    {
        if (!mFirstDrag)
        {
            // A drag to the left settles on the next page, a drag to the right on the one before.
            float page = -mStartX / mPageSize;
            mMovePage = (mStartX < mPreStartX) ? Mathf.CeilToInt(page) : Mathf.FloorToInt(page);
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
