using UnityEngine;

/// <summary>
/// Horizontal pager of cards that shows mPageChildCount of them at a time and pages one card
/// width at a time; DrawStick draws the bars under it that mark the page shown.
/// </summary>
public class UI_ChallengeScrollXBase : GuiScrollX_EX1
{
    protected int mPageChildCount = 1;

    public UI_ChallengeScrollXBase(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey, float pageSize)
        : base(parent, alignOpt, marginx, marginy, sizex, sizey, pageSize)
    {
    }

    public void SetPage(int page)
    {
        mAniState = false;
        mStartX = GetPagePos(page);
        ResetScrolledControl();
    }

    // The pager buttons: step is -1 for the page on the left, +1 for the one on the right.
    public bool CanMovePage(int step)
    {
        int page = mCurPage + step;
        return page >= 0 && page < mTotalPage;
    }

    public void MovePage(int step)
    {
        if (!CanMovePage(step))
            return;

        mMovePage = mCurPage + step;
        mIsOnePageMove = false;
        mAniState = true;
    }

    public override void DrawPage()
    {
        DrawStick();
    }

    public virtual void DrawStick()
    {
        if (mTotalPage <= 1)
            return;

        float width = 20f * SCALE;
        float gap = 4f * SCALE;
        float x = mRect.center.x - (mTotalPage * width + (mTotalPage - 1) * gap) / 2;
        float y = mRect.yMax + 6f * SCALE;
        for (int i = 0; i < mTotalPage; ++i)
        {
            Color color = (i == mCurPage) ? Color.white : new Color(1f, 1f, 1f, 0.35f);
            TextureMgr.Instance.DrawSolidRect(new Rect(x + i * (width + gap), y, width, 3f * SCALE), color);
        }
    }
}
