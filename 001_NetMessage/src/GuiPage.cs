using UnityEngine;

/// <summary>
/// Clipped control that shows one of its children at a time and turns pages by swipe. AniMgr runs
/// the swipe; SetDrawCtrl places the current page at the swipe offset and the neighbour page on
/// the side the swipe uncovers.
/// </summary>
public class GuiPage : GuiControl
{
    protected AniMgr mAniMgr;
    protected int mCurIndex;
    protected int mNextIndex = -1;

    public GuiPage(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey)
    {
        OriginalInfo info = TextureMgr.AdjRect(parent.ControlRt, alignOpt, marginx, marginy, sizex, sizey);
        Init(parent, info);

        mUseGesture = true;
        mUseClipRect = true;
        mAniMgr = new AniMgr(this);
    }

    // A swipe to the right uncovers the page before, a swipe to the left the page after.
    private int GetNeighbourIndex(float dist)
    {
        if (dist > 0)
            return mCurIndex - 1;
        if (dist < 0)
            return mCurIndex + 1;
        return -1;
    }

    public void SetDrawCtrl(float dist)
    {
        int neighbour = GetNeighbourIndex(dist);
        for (int i = 0; i < mChildren.Count; ++i)
        {
            GuiControl page = mChildren[i];
            if (i == mCurIndex)
            {
                page.ResetPosition(new Vector2(mRect.x + dist, mRect.y));
                page.Show();
            }
            else if (i == neighbour)
            {
                float x = (dist > 0) ? mRect.x + dist - mRect.width : mRect.x + dist + mRect.width;
                page.ResetPosition(new Vector2(x, mRect.y));
                page.Show();
            }
            else
            {
                page.Hide();
            }
        }
    }

    public void SetupIndex()
    {
        mNextIndex = GetNeighbourIndex(mAniMgr.MovingDist);
    }

    public bool ExistNext()
    {
        return mNextIndex >= 0 && mNextIndex < mChildren.Count;
    }

    public void SetNextControlToCurrent()
    {
        if (!ExistNext())
            return;

        mCurIndex = mNextIndex;
        mNextIndex = -1;
    }

    public void ResetTempData()
    {
        mNextIndex = -1;
    }

    protected override void AddChild(GuiControl childControl)
    {
        base.AddChild(childControl);

        childControl.UseDragGestureX = false;
        SetDrawCtrl(0);
    }

    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);

        mAniMgr.UpdateTime(timeElapsed * 0.001f);
    }

    public override bool onTap_1(Vector2 position)
    {
        return mAniMgr.onTap_1(position);
    }

    public override bool onDrag_1(Gesture_1drag h)
    {
        return mAniMgr.onDrag_1(h);
    }

    public override bool onTouchUp_1(Vector2 position)
    {
        return mAniMgr.onTouchUp_1(position);
    }
}
