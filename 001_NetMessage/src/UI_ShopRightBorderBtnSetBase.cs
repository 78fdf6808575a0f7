/// <summary>
/// Paged row of tab buttons of a shop board; SetCurPage runs whenever the row settles on a page.
/// </summary>
public class UI_ShopRightBorderBtnSetBase : GuiScrollX_EX1
{
    public UI_ShopRightBorderBtnSetBase(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey, float pageSize)
        : base(parent, alignOpt, marginx, marginy, sizex, sizey, pageSize)
    {
        mDrawPage = false;
    }

    public void SetPage(int page)
    {
        mAniState = false;
        mStartX = GetPagePos(page);
        ResetScrolledControl();
        SetCurPage();
    }

    protected virtual void SetCurPage()
    {
        mCurPage = UnityEngine.Mathf.Clamp(UnityEngine.Mathf.RoundToInt(-mStartX / mPageSize), 0, mTotalPage - 1);
    }

    public override void Update(int timeElapsed)
    {
        bool moving = mAniState;

        base.Update(timeElapsed);

        if (moving && !mAniState)
            SetCurPage();
    }
}
