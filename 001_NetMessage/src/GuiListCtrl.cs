/*
 * A vertical scrolling list. GuiListCtrl keeps every added item in mTempList and places the items
 * at a fixed pitch of item height plus gap, but only the rows inside the view become mChildren, so
 * Update, Draw and hit-testing touch just those rows. ScrollPosMgr owns the offset: it is 0 at the
 * top and becomes negative down to -mMaxPos. A drag sets the offset directly, and releasing the
 * touch starts a fling with the last drag delta. On each Update the manager decays the fling,
 * bounces back from beyond either end or snaps to a row, and the list re-places its rows whenever
 * the manager reports movement.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ScrollPosMgr
{
	private float mScrollPos;
    /// <summary>
    /// 0 is idle, 1 is animating (fling, bounce or snap), and 2 means the offset was set directly
    /// and needs one relayout.
    /// </summary>
    private int mAniState;
    private float mSpeed;
    private float mStepSize;
    /// <summary>
    /// Largest scroll distance; offsets in range run from -mMaxPos to 0.
    /// </summary>
    private float mMaxPos;
    bool mUseSnap = false;

    public ScrollPosMgr() 
    {
        mScrollPos = 0;
    }
    public void SetUseSnap(bool enable)
    {
        mUseSnap = enable;
    }

    public void SetMaxPos(float maxPos)
    {
        mMaxPos = maxPos;
    }

    public void SetStepSize(float size)
    {
        mStepSize = size;
    }

    /// <summary>
    /// Picks the snap target: the end that was passed when the offset is out of range, otherwise
    /// the nearest multiple of the step. Example with step 100: offset -260 gives remainder -60 and
    /// quotient -2, and because |-60| &gt; 50 the goal is -300; offset -240 gives remainder -40, so
    /// the goal is -200.
    /// </summary>
    private float GetGoalPos()
    {
        if(mScrollPos > 0)
        {
            return 0;
        }
        else if(mScrollPos < -mMaxPos)
        {
            return -mMaxPos;
        }

        int a = Mathf.CeilToInt(mScrollPos) % Mathf.CeilToInt(mStepSize);
        int s = Mathf.CeilToInt(mScrollPos) / Mathf.CeilToInt(mStepSize);

        if(Mathf.Abs(a) > (Mathf.CeilToInt(mStepSize) / 2))
        {
            return ((s - 1) * Mathf.CeilToInt(mStepSize));    
        }
        return (s * Mathf.CeilToInt(mStepSize));
    }
    /// <summary>
    /// A fling inside the range. The speed first decays by 0.2 per unit of timeElapsed and becomes
    /// zero once its magnitude falls under 1, and then the offset advances. Example: speed 20 with
    /// timeElapsed 16 decays to 16.8 and moves the offset by 16.8 × 0.08 = 1.344.
    /// </summary>
    public void UpdateGeneral(int timeElapsed)
    {
        if(mSpeed > 0)
        {
            mSpeed -= timeElapsed * 0.2f;
            if (mSpeed < 1.0f)
            {
                mSpeed = 0;
            }
            // The end checks use the offset from before this frame's move: a positive fling that
            // is already past the top stops, and the offset is pinned to 0.
            if(mScrollPos > 0)
            {
                mSpeed = 0;
                mScrollPos = 0;
            }
        }
        if (mSpeed < 0)
        {
            mSpeed += timeElapsed * 0.2f;
            if (mSpeed > -1.0f)
            {
                mSpeed = 0;
            }
            if(mScrollPos < -mMaxPos)
            {
                mSpeed = 0;
                mScrollPos = -mMaxPos;
            }

        }
       
        mScrollPos += mSpeed * (timeElapsed * 0.005f);
    }
    /// <summary>
    /// Bounces back from outside the range by removing 15% of the overshoot on each call,
    /// regardless of timeElapsed, and lands exactly on the end once within 2. Example: an overshoot
    /// of 100 above the top becomes 85, then 72.25, and so on.
    /// </summary>
    public void UpdateSpecial(int timeElapsed)
    {
        float rate = 0.85f;
        float LIMIT = 2.0f;
        if (mScrollPos > 0)
        {
            mScrollPos *= rate;
            if (mScrollPos < LIMIT)
            {
                mScrollPos = 0;
                mSpeed = 0;
            }
        }
        else if (mScrollPos < -mMaxPos)
        {
            // pos is the negative distance beyond -mMaxPos, so subtracting 15% of it pulls the
            // offset back up toward -mMaxPos.
            float pos = (mScrollPos) + mMaxPos;
            pos *= (1.0f - rate);

            mScrollPos -= pos;

            if (mScrollPos + mMaxPos > -LIMIT)
            {
                mScrollPos = -mMaxPos;
                mSpeed = 0;
            }
        }
    }
    /// <summary>
    /// Moves by half the gap on each call and lands on the goal once the step would be under 3;
    /// timeElapsed is unused. Example: from -260 toward -300 it goes to -280, then -290, then -295,
    /// and then, with a step of 2.5, to -300.
    /// </summary>
    private float CalPos(float curPos, float goalPos, float rate, int timeElapsed)
    {
        float gap = Mathf.Abs(Mathf.Abs(curPos) - Mathf.Abs(goalPos));
        float temp = gap * rate;

        if(temp < 3)
        {
            return goalPos;
        }

        if (curPos < goalPos)
        {
            return curPos + temp;
        }
        return curPos - temp;
    }
    /// <summary>
    /// Returns true whenever the offset may have changed this frame, which tells the list to
    /// re-place its rows.
    /// </summary>
    public bool Update(int timeElapsed)
    {
        if(mAniState == 1)
        {
            if(mUseSnap )
            {
                float goalPos = GetGoalPos();
                // In snap mode the fling speed is discarded and CalPos alone drives the offset;
                // the animation ends only when the offset equals the goal exactly.
                mScrollPos = CalPos(mScrollPos, goalPos, 0.5f, timeElapsed);

                mSpeed = 0;
                if(goalPos ==mScrollPos)
                {
                    mAniState = 0;
                }
            }
            else
            {
                if(mScrollPos > 0 || mScrollPos < -mMaxPos)
                {
                    UpdateSpecial(timeElapsed);
                }
                else
                {
                    UpdateGeneral(timeElapsed);

                }

                if(mSpeed == 0)
                {
                    mAniState = 0;
                }
            }
            return true;
        }
        else if(mAniState == 2)
        {
            mAniState = 0;
            return true;
        }
        else if(mAniState == 0)
        {
            // An offset left beyond either end while idle, such as after a drag, starts the bounce
            // or snap on the next call, and this call still returns false.
            if(mScrollPos > 0 || mScrollPos < -mMaxPos)
            {
                mAniState = 1;
            }
        }
        return false;
    }

    public int Pos
    {
        get
        {
            // Rounds up, so -12.5 reads as -12.
            return Mathf.CeilToInt(mScrollPos);
        }
    }

    public void StartMove(float speed)
    {
        
        mSpeed = speed;
        mAniState = 1;
    }
    /// <summary>
    /// Move and SetPos both set state 2, which replaces any running fling with a single relayout on
    /// the next Update.
    /// </summary>
    public void Move(float dist)
    {
        mScrollPos += dist;
        mAniState = 2;
    }

    public void SetPos(float pos)
    {
        mScrollPos = pos;
        mAniState = 2;
    }
    public bool IsScrolling()
    {
        return mAniState == 1;
    }
}

public class GuiListCtrl : GuiControl
{
    protected float mCurPos;
    protected float mLineHeight;
    protected List<GuiControl> mTempList = new List<GuiControl>();
    protected List<float> mItemPos = new List<float>();

    protected ScrollPosMgr mPosMgr;
    /// <summary>
    /// The number of rows that fit in the view plus two, which covers rows partly shown at the top
    /// and bottom edges.
    /// </summary>
    int mMaxDrawCount;
    /// <summary>
    /// The gap between the scroll offset and the finger at the start of a drag, so the list follows
    /// the finger without jumping.
    /// </summary>
    float mStartGap;
    float mLastSpeed;
    float mGap;
    bool mFirstDrag = true;
    GuiScrollImgY mScrollCtrl;

    /// <summary>
    /// Distance still to cover from StepMove; Update consumes it 12 at a time.
    /// </summary>
    float mAutoMoveDist = 0.0f;

    public GuiListCtrl(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey, float gap = 0)
    {


        OriginalInfo info = TextureMgr.AdjRect(parent.ControlRt, alignOpt, marginx, marginy, sizex, sizey);
        Init(parent, info);
        mUseGesture = true;
        mUseClipRect = true;
        mPosMgr = new ScrollPosMgr();
        mGap = gap;
    }
    public void MakeScroll(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizey)
    {
        mScrollCtrl = new GuiScrollImgY(parent, alignOpt, marginx, marginy, 10, sizey, sizey);
        mScrollCtrl.SetControlHeight(Math.Max(LineHeight * mTempList.Count, 0));
    }

    public GuiScrollImgY MakeScroll2(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizey)
    {
        mScrollCtrl = new GuiScrollImgY(parent, alignOpt, marginx, marginy, 10, sizey, sizey);
        mScrollCtrl.SetControlHeight(Math.Max(LineHeight * mTempList.Count, 0));
        return mScrollCtrl;
    }

    protected int LineHeight
    {
        // At least 1, so StartIndex and SettingPosition never divide by zero before any item is
        // added.
        get { return Mathf.Max(1, Mathf.CeilToInt(mLineHeight + mGap)); }
    }

    public int StartIndex
    {
        get
        {
            // The offset is 0 or negative inside the range, so the result is too; for example,
            // offset -250 with pitch 100 gives -2.
            return mPosMgr.Pos / LineHeight;
        }
    }

	public int GetItemCount()
	{
		return mTempList.Count;
	}
    /// <summary>
    /// Every item is repositioned, but mChildren is rebuilt with at most mMaxDrawCount rows
    /// starting at index step. Example: pitch 100 and offset -250 give startGap -50 and step 2, so
    /// item 2 sits at mRect.y - 50 and item 3 at mRect.y + 50.
    /// </summary>
    protected void SettingPosition()
    {
        float startGap = mPosMgr.Pos % LineHeight;

        int step = mPosMgr.Pos / LineHeight;
        step = -step;
        mChildren.Clear();

        int to = Mathf.Min(mTempList.Count - step, mMaxDrawCount);
       
        for (int n = 0; n < mTempList.Count; n++)
        {
            Vector2 pos = new Vector2(mTempList[n].ControlRt.x, mRect.y + startGap + (LineHeight * (n - step)));
            mTempList[n].ResetPosition(pos);
            
            if (n >= step && n < step + to)
            {
                mChildren.Add(mTempList[n]);
            }
        }
    }

    protected override void AddChild(GuiControl childControl)
    {
        // The pitch follows the height of the most recently added child, so the items are expected
        // to share one height.
        mLineHeight = childControl.ControlRt.height;
        mPosMgr.SetStepSize(LineHeight);
        mMaxDrawCount = (int)(mRect.height / LineHeight) + 2;

        // A duplicate child is not stored again, but the metrics, scroll limit and layout are
        // still refreshed.
        if (!mTempList.Contains(childControl))
        {
            mTempList.Add(childControl);
            PostAddChildControl(childControl);
        }
        // The scroll limit is content height minus view height, and 0 when everything fits.
        mPosMgr.SetMaxPos(Mathf.Max((LineHeight * mTempList.Count) - mRect.height, 0));
        if (mScrollCtrl != null)
        {
            mScrollCtrl.SetControlHeight(Math.Max(LineHeight * mTempList.Count, 0));
        }
        childControl.UseDragGestureY = false;
        childControl.UseDragGestureX = false;
        SettingPosition();
        
    }

    public void DeleteAllChild()
    {
        DelChild();
        mTempList.Clear();
        SettingPosition();
    }
    
    public override void Update(int timeElapsed)
    {
        if (mAutoMoveDist != 0.0f)
        {

            // A step is applied 12 per frame, and the last piece under 12 is applied at once and
            // handed to StartMove as a small fling speed. Example: 0.7 of a pitch of 100 is 70, so
            // five frames move 12 each and the sixth moves the remaining 10.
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

        // Only the visible rows are updated, from last to first.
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

        // When every row fits, the drag is consumed but the list does not move.
        if (LineHeight * mTempList.Count < mRect.height)
            return true;

        if (mFirstDrag)
        {
            mFirstDrag = false;
            mStartGap = mPosMgr.Pos - h.DragStartpos.y;
        }

        // The offset follows the finger one to one and may pass either end; the bounce back
        // happens only after release.
        mPosMgr.SetPos(h.Pos.y + mStartGap);

        // The last frame's delta is kept as the fling speed, and onTouchUp_1 passes its negation
        // to StartMove.
        mLastSpeed = h.Delta.y * 1.0f;

        if (mScrollCtrl != null)
        {
            mScrollCtrl.SetParentPos(h.Pos.y + mStartGap);
        }
        return true;
    }

    public override bool onTouchUp_1(Vector2 position)
    {
        mFirstDrag = true;

        mPosMgr.StartMove(-mLastSpeed);

        return true;
    }

    public override bool onTap_1(Vector2 position)
    {
        // A tap cancels any fling and any pending step, leaving the offset where it is.
        mPosMgr.Move(0);
        mAutoMoveDist = 0.0f;
        return true;
    }

    public void StepMove( bool bUp)
    {
        if (mAutoMoveDist == 0.0f)
        {
            // A call is ignored while a previous step is still running; bUp moves the offset in
            // the positive direction, toward the top.
            int Sign = bUp ? (1) : (-1);
            mAutoMoveDist = (LineHeight * 0.7f * Sign);

        }
    }

    public override GuiControl FindControl(Vector2 pos)
    {
        if (!mIsShow || !IsContains(pos))
            return null;

        // While a fling, bounce or snap is running, hits go to the list itself and not to a moving
        // row.
        if(mPosMgr.IsScrolling())
        {
            return this;
        }

        return base.FindControl(pos);
    }

    /// <summary>
    /// Looks up all items, not only the visible ones; an index outside mTempList throws from the
    /// List indexer.
    /// </summary>
    public override GuiControl GetChildControl(int index)
    {

        if(mTempList[index] == null)
        {
            return null;
        }
        
        return mTempList[index];
    }
}
