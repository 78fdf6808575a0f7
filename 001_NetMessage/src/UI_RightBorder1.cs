using UnityEngine;

/// <summary>
/// Board that slides in from the right edge when it is made. The width is mImgOffset plus 10
/// design units per loop and the board reaches down to the bottom of its parent. mAniTime runs
/// from 0 to 1 at mTimeValue per ms along the mAniType easing; at 1 ActionOpenAni runs.
/// CloseBoarder runs the slide back, and ActionCloseAni runs when it is done.
/// </summary>
public class UI_RightBorder1 : GuiControl
{
    protected TexInfo mInfo1;

    protected int mLoopCount;
    protected float mImgOffset;

    // slide from (mStartx, mEndY) to the laid-out place (mEndx, mStarty)
    protected float mStartx;
    protected float mEndx;
    protected float mStarty;
    protected float mEndY;

    protected int mAniType = 24;
    protected float mAniTime;
    protected float mTimeValue = 0.002f;
    protected bool mAniEnd;
    protected bool mCloseAni;

    public UI_RightBorder1(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, int loopCount)
    {
        mLoopCount = loopCount;
        mInfo1 = TaiManager.Instance.GetInfo("ios_img_shop_bg_new06_78%");

        OriginalInfo info = TextureMgr.AdjRect(parent.ControlRt, alignOpt, marginx, marginy,
            mImgOffset + 10 * loopCount, parent.ControlRt.height / SCALE - marginy);
        Init(parent, info);
        Init();
    }

    // For boards sized by their caller.
    protected UI_RightBorder1(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey)
    {
        OriginalInfo info = TextureMgr.AdjRect(parent.ControlRt, alignOpt, marginx, marginy, sizex, sizey);
        Init(parent, info);
        Init();
    }

    // Sets where the slide starts from the laid-out rect and puts the board there.
    protected virtual void Init()
    {
        mStartx = Screen.width;
        mEndx = mRect.x;
        mStarty = mRect.y;
        mEndY = mRect.y;
        SetAniPos();
    }

    protected void SetAniPos()
    {
        aniActionType func = ActionType.Instance.ActionFunc(mAniType);
        ResetPosition(new Vector2(func(mStartx, mEndx, mAniTime), func(mEndY, mStarty, mAniTime)));
    }

    public bool IsAni()
    {
        return !mAniEnd || mCloseAni;
    }

    public virtual void ActionOpenAni()
    {
        mAniTime = 1.0f;
        mAniEnd = true;
        SetAniPos();
    }

    protected virtual void ActionCloseAni()
    {
        mCloseAni = false;
    }

    public virtual void CloseBoarder()
    {
        mAniEnd = true;
        mCloseAni = true;
    }

    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);

        if (mCloseAni)
        {
            mAniTime -= mTimeValue * timeElapsed;
            if (mAniTime <= 0)
            {
                mAniTime = 0;
                SetAniPos();
                ActionCloseAni();
                return;
            }
            SetAniPos();
        }
        else if (!mAniEnd)
        {
            mAniTime += mTimeValue * timeElapsed;
            if (mAniTime >= 1.0f)
            {
                ActionOpenAni();
                return;
            }
            SetAniPos();
        }
    }

    public virtual void DrawBG()
    {
        if (mInfo1 != null)
            TextureMgr.Instance.DrawInfo9Img(mInfo1, mRect, Color.white);
    }

    public override void Draw(Material mat)
    {
        DrawBG();
        base.Draw(mat);
    }
}
