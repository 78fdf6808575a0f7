/*
 * Concrete buttons and a one-off effect built on the image-button and control classes. Some fix
 * their image names, and a few carry a string that a click sends up the parent chain through
 * RunEvent. Others animate themselves from Update: an arrow that pulses between two images and
 * shows or hides as its scroller's paging state changes, a money sprite that bounces and then
 * flies to a target before destroying itself, and a button that slides and fades in from a start
 * point. GuiButton adds a hold-to-repeat mode that is driven by Update and by GuiManager's
 * selected control.
 */
using System;
using System.Xml.Serialization;
using System.IO;
using gs;
using UnityEngine;
using DG.Tweening;
// Image button type 8
public class Gui2ImgBtnType8_1 : Gui2ImgTextBtn
{
    public Gui2ImgBtnType8_1(GuiControl parent, TextureMgr.AlignOPT alignOpt, string btnText, string fontName, Color color, Color downColor, float marginx, float marginy,
        ConstEHeader.EHTYPE eType, float fTextScale = 1.0f, float textPosXModify = 0, float textPosYModify = 2)
        : base(parent, "skillful_basic_bt", "skillful_basic_bt_on", btnText, fontName, color, downColor, alignOpt, marginx, marginy, eType, fTextScale, false, textPosXModify, textPosYModify)
    {
        // Adds a disabled-state image beside the normal and pressed images that are passed to the
        // base constructor.
        mDisableImageName = TaiManager.Instance.GetInfo("skillful_basic_bt_non");
    }
}

public class Gui2ImgBtnType9 : Gui2ImgTextBtn
{
    public Gui2ImgBtnType9(GuiControl parent, TextureMgr.AlignOPT alignOpt, string btnText, string fontName, Color color, Color downColor, float marginx, float marginy,
        ConstEHeader.EHTYPE eType, float fTextScale = 1.0f)
        : base(parent, "ios_btn_popup_02_normal", "ios_btn_popup_02_click", btnText, fontName, color, downColor, alignOpt, marginx, marginy, eType, fTextScale)
    {
    }
}

//url 버튼
public class Gui2ImgBtn2 : Gui2ImgBtn
{
    /// <summary>
    /// Payload handed to RunEvent on click. The event ID is GUI_EVENT_NONE, so the parent chain
    /// tells these buttons apart by this string.
    /// </summary>
    private string mArgs;

    private string mBtnTitle;
    private Color mBtnColor;
    private float mFontSize;

    private string mFont;

    public Gui2ImgBtn2(GuiControl parent, string imgName, string downImage, TextureMgr.AlignOPT alignOpt, float marginx, float marginy,
        string args, string btnTitle, Color btnColor, float fontsize, string font = "font30")
        : base(parent, imgName, downImage, alignOpt, marginx, marginy, ConstEHeader.EHTYPE.GUI_EVENT_NONE)
    {
        this.mArgs = args;

        this.mBtnTitle = btnTitle;
        this.mBtnColor = btnColor;
        this.mFontSize = fontsize;

        this.mFont = font;
    }

    /// <summary>An image-only button (or one with a white title) that hands args to its parent.</summary>
    public Gui2ImgBtn2(GuiControl parent, string imgName, string downImage, TextureMgr.AlignOPT alignOpt, float marginx, float marginy,
        string args, string btnTitle = "")
        : this(parent, imgName, downImage, alignOpt, marginx, marginy, args, btnTitle, Color.white, 1.0f)
    {
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);

        // Drawn after the base image so the title sits on top, centred on the rectangle's
        // midpoint.
        TextureMgr.Instance.DrawFont(mFont,
            mRect.x + mRect.width * 0.5f, mRect.y + mRect.height * 0.5f,
            mBtnTitle,
            mBtnColor,
            TextureMgr.AlignOPT.CENTER_MID, 0, mFontSize, true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLC_16);
    }

    public void SetTitle(string text)
    {
        mBtnTitle = text;
    }

    public override void ClickAction()
    {
        base.ClickAction();
        // Sends the payload up through the parents, where an ancestor's RunEvent override can act
        // on it.
        RunEvent(this, mArgs);
    }
}

public class Gui2ImgBtn3 : Gui2ImgBtn
{
    protected float mBorderX;
    protected float mBorderY;

    public Gui2ImgBtn3(GuiControl parent, string imgName, string downImage, TextureMgr.AlignOPT alignOpt, float marginx, float marginy,
        float borderx, float bordery, ConstEHeader.EHTYPE eType, float scale = 1.0f)
        : base(parent, imgName, downImage, alignOpt, marginx, marginy, eType, scale)
    {
        this.mImageName = TaiManager.Instance.GetInfo(imgName);
        this.mDownImageName = TaiManager.Instance.GetInfo(downImage);
        mNewMarkImage = TaiManager.Instance.GetInfo("ios_img_push_small");

        // Lays the button out again so the layout size includes the border on every side.
        BtnInit(parent, alignOpt, marginx, marginy, borderx, bordery);

        mBorderX = borderx;
        mBorderY = bordery;
    }

    public void BtnInit(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy,
        float borderx, float bordery)
    {
        // Picks up the image set just above. A missing image gives a zero-size layout instead of a
        // failure.
        mTexInfo = mImageName;
        OriginalInfo info;
        Rect rt = new Rect(parent.ControlRt.x + borderx,
                                parent.ControlRt.y + bordery,
                                parent.ControlRt.width,
                                parent.ControlRt.height);
        if (mTexInfo == null)
        {
            info = TextureMgr.AdjRect(parent.ControlRt, alignOpt, marginx, marginy, 0, 0);
        }
        else
        {
            // Each side gets one border width. A 64×64 image with a 4-pixel border gives a 72×72
            // rectangle, and Draw places the image 4 pixels in from its corner.
            info = TextureMgr.AdjRect(parent.ControlRt, alignOpt, marginx, marginy, mTexInfo.Width + (borderx * 2.0f), mTexInfo.Height + (bordery * 2.0f));
        }

        Init(parent, info);
    }

    public override void Draw(Material mat)
    {
        #region image normal
        TexInfo texInfo = GetImgName();
        // Both sides take mImgScale, so the image is drawn square, offset by the border inside the rect
        // that BtnInit widened by twice the border.
        TextureMgr.Instance.DrawInfo(texInfo, new Vector2(mRect.x + mBorderX, mRect.y + mBorderY),
                                    new Vector2(mImgScale, mImgScale),
                                    new Color(1, 1, 1, mAlpha),
                                                TextureMgr.AlignOPT.LEFT_TOP);
        #endregion

        #region image New    
        // Drawing here replaces the base drawing, so only the single current image plus the
        // optional new-mark is shown.
        if (mDrawNewMark)
        {
            DrawNewMark(mat);
        }
        #endregion
    }
}


//Prev화살표, next화살표(글로우)
public class Gui2ImgBtn4 : Gui2ImgBtn
{
    protected GuiScrollX_EX3 mScrollCtr;
    protected bool m_bRightButton = false;
    protected bool m_bGlowEffect = true;
    /// <summary>
    /// Length of one full glow cycle, in milliseconds.
    /// </summary>
    private int m_nGlowTimeMs = 4000;

    public Gui2ImgBtn4(GuiControl parent, string imgName, string downimgName,
           TextureMgr.AlignOPT align, float marginx, float marginy, GuiScrollX_EX3 scrollCtr, bool rightbutton)
        : base(parent, imgName, downimgName, align, marginx, marginy, ConstEHeader.EHTYPE.GUI_EVENT_NONE)
    {
        mScrollCtr = scrollCtr;
        m_bRightButton = rightbutton;
        SetVisible();

    }


    public override void Draw(Material mat)
    {
        if (m_bGlowEffect)
        {
            // Uses wall-clock time, not timeElapsed, so the pulse keeps going at the same rate
            // however Update is called.
            int val = (int)(Time.realtimeSinceStartup * 1000) % m_nGlowTimeMs;

            float theta = (float)val / (float)m_nGlowTimeMs * 360f;

            // Held or clicked: the pressed image is fully weighted. Otherwise the weight follows a
            // sine of the cycle angle, between -0.5 and 0.5. At 1000 ms the angle is 90, giving
            // WeightD 0.5 and WeightU 0.5. At 0 ms WeightD is 0 and WeightU is 1.
            float WeightD = (mClicked || mMouseDown) ? 1f : Mathf.Sin(theta * CConst.D2R) * 0.5f;
            // Equals 1 minus the size of WeightD. When pressed it is 0, so only the pressed image
            // shows.
            float WeightU = WeightD > 0 ? 1f - WeightD : 1f + WeightD;

            TextureMgr.Instance.DrawInfo(mImageName, new Vector2(mRect.x, mRect.y),
                                        new Vector2(mImgScale, mImgScale),
                                        new Color(1, 1, 1, mAlpha * WeightU),
                                        TextureMgr.AlignOPT.LEFT_TOP);
            TextureMgr.Instance.DrawInfo(mDownImageName, new Vector2(mRect.x, mRect.y),
                                        new Vector2(mImgScale, mImgScale),
                                        new Color(1, 1, 1, mAlpha * WeightD),
                                        TextureMgr.AlignOPT.LEFT_TOP);
        }
        else
        {
            base.Draw(mat);
        }
    }

    protected void SetVisible()
    {
        // The right button depends on the scroller's GetLeftPageMove and the left button on
        // GetRightPageMove, matching the page move each one calls on click.
        if (m_bRightButton)
        {
            if (mScrollCtr.GetLeftPageMove()) Show();
            else Hide();
        }
        else
        {
            if (mScrollCtr.GetRightPageMove()) Show();
            else Hide();
        }
    }

    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);
        // Checked again each frame, so the arrow follows paging changes made elsewhere.
        SetVisible();
    }

    public override void ClickAction()
    {
        if (m_bRightButton)
        {
            // Pages the scroller, then updates visibility at once instead of waiting for the next
            // Update.
            mScrollCtr.LeftPageMove();
        }
        else
        {
            mScrollCtr.RightPageMove();
        }

        SetVisible();
    }
}



//버튼 (전송,교환,저장)
public class Gui2ImgBtn5 : Gui2ImgBtn
{
    private string mArgs;

    public Gui2ImgBtn5(GuiControl parent, string imgName, string downImage, TextureMgr.AlignOPT alignOpt, float marginx, float marginy,
        string args, float scale = 1.0f)
        : base(parent, imgName, downImage, alignOpt, marginx, marginy, ConstEHeader.EHTYPE.GUI_EVENT_NONE, scale)
    {
        this.mArgs = args;
    }

    public override void ClickAction()
    {
        base.ClickAction();
        // Same payload pattern as Gui2ImgBtn2, but with no title.
        RunEvent(this, mArgs);
    }
}

//돈증가 최종효과
public class GuiImgBoundingEffect : GuiControl
{
    private TexInfo _texEffectImg;			// 연출후 나오는 이미지 변수
    private float _fValocity;							// 튕겨나가는 이미지 X축 속도
    private float _fBoundForce;					// 바운딩 파워
    private int _nBoundingCount;				// 바운딩 하는 카운트(횟수)	

    private int _nRealBoundingCount;					// 실제 몇번 바운딩 됬나 체크
    private float mAniState;
    Vector2 _vecStartPos;								// 시작시 위치

    private float _fRealBoundForce;

    public int _nChainNumber;					// 몇번째 Chain id 인가 체크
    private const float fGravityForce = 9.8f;			// 중력
    private bool _bAniEnd;								// 에니메이션이 끝났나 안 끝났나 체크
    private bool _bBoundingEnd;					// 텅김이 끝났나 안 끝났나 체크
    private int _nCountFrame;							// 몇 frame 째 인가 체크

    float _fFlyingSpeed;						// 날라가는 속도

    Vector2 vecStartPos;						// 튕긴 후 날라갈 시작 
    Vector2 vecEndPos;						// 끝나는 위치

    public GuiImgBoundingEffect(GuiControl parent, string imgName, float marginx, float marginy,
                                    int boundingCount, float boundingforce, float valocity,
                                    Vector2 EndPos, float flyingspeed = 0.0054f)
    {
        _texEffectImg = TaiManager.Instance.GetInfo(imgName);
        OriginalInfo info;
        if (_texEffectImg == null)
        {
            LogManager.Instance.LogCrash("Not Found Image File(GuiImgBoundingEffect) : " + imgName);
            info = TextureMgr.AdjRect(new Rect(marginx, marginy, 0, 0));
        }
        else
        {
            info = TextureMgr.AdjRect(new Rect(marginx, marginy, _texEffectImg.Width, _texEffectImg.Height));
        }

        Init(parent, info);

        // Index into MoneyActionMgr's chain flags. Effects created while the index has the same
        // value share one flag.
        _nChainNumber = MoneyActionMgr.Instance._nCahinIndex;
        SetLayer(1000);

        float fScale = TextureMgr.Instance.SCALE;

        // Scaled once here. Update then multiplies it by timeElapsed × 0.065 to get a horizontal
        // step per frame.
        _fValocity = valocity * 0.05f;

        _fRealBoundForce = _fBoundForce = boundingforce;

        _nBoundingCount = boundingCount;
        _vecStartPos = new Vector2(mRect.x, mRect.y);
        vecEndPos = new Vector2(EndPos.x, EndPos.y);
        _fFlyingSpeed = flyingspeed;


    }

    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);

        if (_bAniEnd == true)
        {
            return;
        }


        float fScale = TextureMgr.Instance.SCALE;


        // With timeElapsed = 16 this is 9.8 × 0.896 ≈ 8.78, which takes about 0.66 off the bounce
        // force per frame.
        float gravity = fGravityForce * (timeElapsed * 0.056f);

        // Once any effect on this chain has finished bouncing, this one stops at the bounce count
        // it has reached so far.
        if (MoneyActionMgr.Instance._arrayMoneyActionChain[_nChainNumber] == true)
        {
            _nBoundingCount = _nRealBoundingCount;
        }

        if (_bBoundingEnd == false)
        {
            // A positive force moves the sprite up (negative y). The force drops each frame until
            // it turns negative and the sprite falls.
            _fRealBoundForce = _fRealBoundForce - gravity * 0.075f;
            float yForce = (-1.0f * _fRealBoundForce) * (timeElapsed * 0.065f);

            float xForce = _fValocity * (timeElapsed * 0.065f);

            // MovePosition adds to mOriginalInfo.rt, so writing mRect back into mOriginalInfo.rt right after makes each
            // step add to the last one instead of starting again from the spawn point.
            MovePosition(new Vector2(xForce * fScale, yForce * fScale));
            mOriginalInfo.rt = mRect;

            // Hitting the start height while falling counts as a bounce. The force restarts at the
            // initial force divided by 2 raised to the bounce count, so an initial force of 10
            // gives 5, then 2.5.
            if (mRect.y > _vecStartPos.y && _fRealBoundForce < 0.0f)
            {
                _nRealBoundingCount++;
                _fRealBoundForce = _fBoundForce / Mathf.Pow(2.0f, (float)_nRealBoundingCount);
            }

            // Sets the shared chain flag and records where the flight starts, which switches the
            // next Update into the flying branch.
            if (_nRealBoundingCount >= _nBoundingCount)
            {
                _bBoundingEnd = true;
                MoneyActionMgr.Instance._arrayMoneyActionChain[_nChainNumber] = true;
                vecStartPos = new Vector2(mRect.x, mRect.y);
            }
        }
        else
        {
            // At the default speed and 16 ms frames, mAniState grows by 0.0864 per frame, so the
            // flight takes about 12 frames.
            mAniState += _fFlyingSpeed * timeElapsed;
            Vector2 pos = new Vector2(ActionType.Instance.ActionFunc(15)(vecStartPos.x, vecEndPos.x, mAniState),
                                        ActionType.Instance.ActionFunc(15)(vecStartPos.y, vecEndPos.y, mAniState));
            SetPosition(pos.x, pos.y);

            if (mAniState > 1)
            {
                _bAniEnd = true;
                // Passes true so the type exceptions in Destroy are skipped and GuiManager always
                // gets the control.
                Destroy(true);
            }
        }
    }

    public virtual bool IsEnd()
    {
        return _bAniEnd;
    }

    public override void Draw(Material mat)
    {
        #region image normal
        base.Draw(mat);
        // The sprite is drawn at the top-left of its rectangle after any children.
        TextureMgr.Instance.DrawInfo(_texEffectImg, new Vector2(mRect.x, mRect.y), TextureMgr.AlignOPT.LEFT_TOP);

        #endregion
    }
}

//closeout 효과
public class GUI_AniButton : Gui2ImgBtn
{
    protected float mStartx;
    protected float mStarty;

    protected float mEndx;
    protected float mEndy;

    protected float mAniState;
    /// <summary>
    /// Index of the ActionType easing curve used for position and alpha.
    /// </summary>
    private int mAniType = 24;
    /// <summary>
    /// Progress per millisecond. At 0.002, a 16 ms frame adds 0.032, so the slide lasts about 500
    /// ms.
    /// </summary>
    private float mTimeValue = 0.002f;

    public GUI_AniButton(GuiControl parent, string imgName, string downImgName, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float startx, float starty,
        ConstEHeader.EHTYPE eType)
        : base(parent, imgName, downImgName, alignOpt, marginx, marginy, eType, 1f)
    {
        float w = 0;
        float h = 0;

        if (mTexInfo != null)
        {
            w = mTexInfo.Width;
            h = mTexInfo.Height;
        }

        // Lays out at the start margins first so mOriginalInfo and the parent link are set up, then reads the
        // end margins with the same size.
        OriginalInfo info = TextureMgr.AdjRect(parent.ControlRt, alignOpt, startx, starty, w, h);
        this.Init(parent, info);

        mStartx = info.rt.x;
        mStarty = info.rt.y;

        info = TextureMgr.AdjRect(parent.ControlRt, alignOpt, marginx, marginy, w, h);

        mEndx = info.rt.x;
        mEndy = info.rt.y;

        mRect.x = mStartx;
        mRect.y = mStarty;

        // Starts fully transparent. Update fades alpha up to 1 along the same curve as the
        // movement.
        mAlpha = 0;
    }

    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);

        // Runs only while progress is below 1. On the frame it reaches 1, the rectangle is snapped
        // exactly to the end point and EndAni is called once.
        if (mAniState < 1)
        {
            mAniState += mTimeValue * timeElapsed;

            mRect.x = ActionType.Instance.ActionFunc(mAniType)(mStartx, mEndx, mAniState);
            mRect.y = ActionType.Instance.ActionFunc(mAniType)(mStarty, mEndy, mAniState);
            mAlpha = ActionType.Instance.ActionFunc(mAniType)(0, 1, mAniState);

            if (mAniState >= 1.0f)
            {
                mAniState = 1.0f;

                mRect.x = mEndx;
                mRect.y = mEndy;

                EndAni();
            }
        }
    }

    protected void SwapPos()
    {
        // Exchanges start and end, so running the animation again plays it in reverse.
        float x = mStartx;
        float y = mStarty;

        mStartx = mEndx;
        mStarty = mEndy;

        mEndx = x;
        mEndy = y;
    }

    public void SetActionType(float timev, int actionType)
    {
        mTimeValue = timev;
        mAniType = actionType;
    }

    public virtual void EndAni()
    {

    }

    public void SetStartPos(Vector2 pos)
    {
        mStartx = pos.x;
        mStarty = pos.y;
    }

    public void SetEndPos(Vector2 pos)
    {
        mEndx = pos.x;
        mEndy = pos.y;
    }
}

public class GuiButton : GuiControl
{
    /// <summary>
    /// When true, a tap clicks at once and repeats while the press is held, and the touch-up click
    /// is skipped. The fields below hold the initial delay, the repeat interval and the running
    /// timers, all in milliseconds.
    /// </summary>
    protected bool _keepBtnUse = false;
    protected int _keepBtndealyTime = 0;
    protected int _keepBtnTermTime = 0;
    protected int _keepBtnCurTime = 0;
    protected int _keepBtnTime = 0;
    protected bool _keepBtn = false;

    public GuiButton(GuiControl parent, ConstEHeader.EHTYPE eType = ConstEHeader.EHTYPE.GUI_EVENT_NONE)
    {
        mUseGesture = true;
        mEventID = eType;
    }


    public virtual void ClickAction()
    {
        // Base click: sends this button's event ID to the scene manager with a fixed string.
        CSceneMgr.Instance.UIEvent(mEventID, "aaavvv");
    }

    public virtual Rect GetClickRect()
    {
        // The hit area is the rectangle widened by half its width on each side and by its full
        // height above and below. (10, 20, 100, 40) becomes (-40, -20, 200, 120).
        return new Rect(mRect.x - mRect.width / 2.0f,
                        mRect.y - mRect.height,
                        mRect.width * 2.0f,
                        mRect.height * 3.0f);
    }

    public override bool onTouchUp_1(Vector2 position)
    {
        // A click happens only in normal mode, because in hold mode onTap_1 has already clicked.
        // The return value is always true, so the touch-up does not climb to the parent.
        if (GetClickRect().Contains(position) && !_keepBtnUse)
        {
            ClickAction();
            EffectSoundManager.Instance.PlayOneShot("UI/Click");
        }
        ReleaseKeepBtn();

        return true;
    }

    protected virtual void ReleaseKeepBtn()
    {
        if (_keepBtnUse)
        {
            _keepBtn = false;
            _keepBtnCurTime = 0;
            _keepBtnTime = 0;
        }
    }


    // 서버 응답 늦게와서 버튼 놓고 동작할수 있는 버그 수정
    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);

        // Does nothing unless a hold started in onTap_1. Losing GuiManager's selection clears that
        // state.
        if (_keepBtn == false)
        {
            return;
        }

        if (GuiManager.Instance.SelectedControl != this)
        {
            ReleaseKeepBtn();
        }

        _keepBtnCurTime += timeElapsed;
        _keepBtnTime += timeElapsed;

        if (_keepBtnCurTime > _keepBtndealyTime)
        {
            ClickAction();
            // Sets the timer back to the delay minus the interval, so later repeats come after
            // about one interval. With a delay of 500 and an interval of 100, the first repeat is
            // after 500 ms and the rest come every 100 ms.
            _keepBtnCurTime = _keepBtndealyTime - _keepBtnTermTime;
        }
    }


    public override bool onTap_1(Vector2 position)
    {
        // In hold mode the press clicks right away and starts the repeat timer. In normal mode the
        // click waits for onTouchUp_1.
        if (_keepBtnUse)
        {
            _keepBtn = true;

            ClickAction();
            EffectSoundManager.Instance.PlayOneShot("UI/Click");
        }

        return true;
    }
}

public class POSINFO
{
    /// <summary>
    /// Layout values read from UI XML: the margins and an alignment option stored as an integer.
    /// </summary>
    public int MarginX;
    public int MarginY;
    public int Opt;
}

/// <summary>
/// Root object that LoadXML deserializes with XmlSerializer.
/// </summary>
public class UIData
{
    public POSINFO mPosInfo;
}
