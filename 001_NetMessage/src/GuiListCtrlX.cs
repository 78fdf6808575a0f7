/*
 * A horizontal scrolling list. Items kept in mTempList are placed left to right at a pitch of item
 * width plus gap, only those in view become mChildren, and a ScrollPosMgr supplies the offset,
 * fling, bounce and snap. Drags move the offset with the finger along x, releasing starts a fling
 * with the last x delta, and Update re-places the items whenever the manager reports movement.
 * This list has no scroll-bar control, and clearing it also resets the scroll manager's limit and
 * offset.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GuiListCtrlX : GuiControl
{
    protected float mCurPos;
    protected float mLineWidth;
    protected List<GuiControl> mTempList = new List<GuiControl>();
    protected List<float> mItemPos = new List<float>();

    protected ScrollPosMgr mPosMgr;
    int mMaxDrawCount;
    float mStartGap;
    float mLastSpeed;
    float mGap;
    bool mFirstDrag = true;
    float mAutoMoveDist = 0.0f;

    public GuiListCtrlX(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey, float gap = 0)
    {


        OriginalInfo info = TextureMgr.AdjRect(parent.ControlRt, alignOpt, marginx, marginy, sizex, sizey);
        Init(parent, info);
        mUseGesture = true;
        mUseClipRect = true;
        mPosMgr = new ScrollPosMgr();
        mGap = gap;
    }


    protected int LineWidth
    {
        // At least 1, so StartIndex and SettingPosition never divide by zero before any item
        // exists.
        get { return Mathf.Max(1, Mathf.CeilToInt(mLineWidth + mGap)); }
    }

    public int StartIndex
    {
        get
        {
            return mPosMgr.Pos / LineWidth;
        }
    }

    public int GetItemCount()
    {
        return mTempList.Count;
    }
    /// <summary>
    /// Works like the vertical layout but along x. Example: pitch 200 and offset -450 give startGap
    /// -50 and step 2, so item 2 sits at mRect.x - 50 and item 3 at mRect.x + 150.
    /// </summary>
    protected void SettingPosition()
    {
        float startGap = mPosMgr.Pos % LineWidth;

        int step = mPosMgr.Pos / LineWidth;
        step = -step;
        mChildren.Clear();

        int to = Mathf.Min(mTempList.Count - step, mMaxDrawCount);

        for (int n = 0; n < mTempList.Count; n++)
        {
            Vector2 pos = new Vector2(mRect.x + startGap + (LineWidth * (n - step)), mTempList[n].ControlRt.y);
            mTempList[n].ResetPosition(pos);

            if (n >= step && n < step + to)
            {
                mChildren.Add(mTempList[n]);
            }
        }
    }

    protected override void AddChild(GuiControl childControl)
    {
        // The pitch comes from the width of the latest child, so mixed widths would misplace the
        // earlier items.
        mLineWidth = childControl.ControlRt.width;
        mPosMgr.SetStepSize(LineWidth);
        mMaxDrawCount = (int)(mRect.width / LineWidth) + 2;

        if (!mTempList.Contains(childControl))
        {
            mTempList.Add(childControl);
            PostAddChildControl(childControl);
        }
        // The scroll limit is total content width minus view width, and 0 when everything fits.
        mPosMgr.SetMaxPos(Mathf.Max((LineWidth * mTempList.Count) - mRect.width, 0));
        
        childControl.UseDragGestureY = false;
        childControl.UseDragGestureX = false;
        SettingPosition();

    }

    /// <summary>
    /// mTempList is cleared as well, so SettingPosition reinstates no old items.
    /// </summary>
    public void DeleteAllChild()
    {
        DelChild();
        mTempList.Clear();
        // With no items left, the limit and offset go to 0 so that a later AddChild starts from
        // the left edge.
        mPosMgr.SetMaxPos(0);
        mPosMgr.SetPos(0);
        SettingPosition();
    }

    public override void Update(int timeElapsed)
    {
        if (mAutoMoveDist != 0.0f)
        {

            // Same stepping as the vertical list: 12 per frame, then the remainder becomes a small
            // fling.
            float settingVelocity = 12.0f;
            if (Math.Abs(mAutoMoveDist) < settingVelocity)
            {
                mPosMgr.SetPos(mPosMgr.Pos + mAutoMoveDist);
                mPosMgr.StartMove(mAutoMoveDist);
                mAutoMoveDist = 0.0f;
            }
            else
            {
                int sign = (mAutoMoveDist < 0) ? -1 : 1;
                mPosMgr.SetPos(mPosMgr.Pos + (settingVelocity * sign));
                mAutoMoveDist -= (settingVelocity * sign);
            }
        }

        if (mPosMgr.Update(timeElapsed))
            SettingPosition();

        for (int i = mChildren.Count - 1; i >= 0; --i)
        {
            mChildren[i].Update(timeElapsed);
        }
    }

    public override void Draw(Material mat)
    {
        for (int i = 0; i < mChildren.Count; ++i)
        {
            mChildren[i].DrawControl(mat);
        }

        DrawScrollBar();
    }

    protected void DrawScrollBar()
    {
    }

    public override bool onDrag_1(Gesture_1drag h)
    {
        if (!base.onDrag_1(h))
            return false;

        // Consumed without moving when all items fit in the width.
        if (LineWidth * mTempList.Count < mRect.width)
            return true;

        if (mFirstDrag)
        {
            mFirstDrag = false;
            // Keeps the finger's distance from the offset for the whole drag; onTouchUp_1 re-arms
            // it for the next drag.
            mStartGap = mPosMgr.Pos - h.DragStartpos.x;
        }

        mPosMgr.SetPos(h.Pos.x + mStartGap);

        mLastSpeed = h.Delta.x * 1.0f;


        return true;
    }

    public override bool onTouchUp_1(Vector2 position)
    {
        mFirstDrag = true;

        // Unlike the vertical list, the delta is passed with its sign unchanged, so the fling
        // continues in the direction the finger moved.
        mPosMgr.StartMove(mLastSpeed);

        return true;
    }

    public override bool onTap_1(Vector2 position)
    {
        mPosMgr.Move(0);
        mAutoMoveDist = 0.0f;
        return true;
    }

    /// <summary>
    /// bLeft makes the step positive, toward the first item; a call during a running step is
    /// ignored.
    /// </summary>
    public void StepMove(bool bLeft)
    {
        if (mAutoMoveDist == 0.0f)
        {
            int Sign = bLeft ? (1) : (-1);
            mAutoMoveDist = (LineWidth * 0.7f * Sign);

        }
    }

    public override GuiControl FindControl(Vector2 pos)
    {
        if (!mIsShow || !IsContains(pos))
            return null;

        // While the list is animating, hits go to the list and not to a moving item.
        if (mPosMgr.IsScrolling())
        {
            return this;
        }

        return base.FindControl(pos);
    }


	protected override void PostDelChildControl(GuiControl childControl)
	{
		base.PostDelChildControl (childControl);
	}

}
