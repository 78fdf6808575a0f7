/// <summary>
/// GuiScrollX_EX1 that arrow buttons (Gui2ImgBtn4) turn one page at a time. A left move shows the
/// next page and a right move the one before.
/// </summary>
public class GuiScrollX_EX3 : GuiScrollX_EX1
{
    public GuiScrollX_EX3(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey,
        float pageSize, float widthOffset = 0f)
        : base(parent, alignOpt, marginx, marginy, sizex, sizey, pageSize, widthOffset)
    {
    }

    // True while a page lies to the right of the one shown.
    public bool GetLeftPageMove()
    {
        return mCurPage < mTotalPage - 1;
    }

    // True while a page lies to the left of the one shown.
    public bool GetRightPageMove()
    {
        return mCurPage > 0;
    }

    public bool LeftPageMove()
    {
        if (mAniState || !GetLeftPageMove())
            return false;

        mAniState = true;
        mIsOnePageMove = false;
        mMovePage = mCurPage + 1;
        return true;
    }

    public bool RightPageMove()
    {
        if (mAniState || !GetRightPageMove())
            return false;

        mAniState = true;
        mIsOnePageMove = false;
        mMovePage = mCurPage - 1;
        return true;
    }
}
