/*
 * A small corner widget shows the time left, the current step and the step percentage, all read
 * from the EventBarMgr singleton every frame. It destroys itself when the end time passes.
 * Touching it opens the full UI_EventBar, clears the first-touch hint and destroys the widget. The
 * reward popup dims the screen, and on "OK" it closes the bar views, removes itself and requests
 * fresh event bar info from the network. The button and scroll text classes keep localization keys
 * and resolve them when drawing or updating, so a text change shows without rebuilding them.
 */
using System;
using UnityEngine;

public class UI_EventBarSmall : GuiControl
{
    TexInfo mBGImg = null;
    DateTime eTime;
    IKAniState mNewMarkAni = null;
    IKAniState mFirstTouch = null;
    bool mShowNewMark = false;
    /// <summary>
    /// Anchored 15 and 105 from the parent's bottom-right, sized to the background image, and
    /// registered as the manager's ControlSmall. The new-mark flag is computed only here, so it
    /// does not change until a new widget is created.
    /// </summary>
    public UI_EventBarSmall(GuiControl parent)
    {
        mNewMarkAni = new IKAniState("TinyAni/ios_img_event_complete", true);
        mFirstTouch = new IKAniState("TinyAni/new_small", true);
        mBGImg = TaiManager.Instance.GetInfo("ios_img_notice_eventbg2");

        OriginalInfo rect = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.RIGHT_BOT, 15.0f, 105.0f, mBGImg.Width, mBGImg.Height);

        base.Init(parent, rect);
        Singleton<EventBarMgr>.Instance.ControlSmall = this;

        if ( Singleton<EventBarMgr>.Instance.IsRemainReward() )
        {
            mShowNewMark = true;
        }
        else
        {
            mShowNewMark = false;
        }
    }

    public override void Draw(Material mat)
    {
        TextureMgr.Instance.DrawInfo(mBGImg, new Vector2(mRect.x, mRect.y), new Vector2(1.0f, 1.0f), new Color(1.0f, 1.0f, 1.0f, 1.0f), TextureMgr.AlignOPT.LEFT_TOP);

        // Days are folded into the hour count, so 1 day 2 hours shows as 26:mm:ss. Any total above
        // 999 hours is shown as a fixed "999:00:00".
        TimeSpan diff = Singleton<EventBarMgr>.Instance.EndTime() - Singleton<TimeManager>.Instance.GetCurrentTime();
        // 시간표시
        string str = string.Empty;

        if (diff.Hours + (diff.Days * 24) > 999)
            str = "999:00:00";
        else
            str = string.Format("{0:00}:{1:00}:{2:00}", diff.Hours + (diff.Days * 24), diff.Minutes, diff.Seconds);

        TextureMgr.Instance.DrawFontOld("font20_Main", mRect.x + 54.0f * TextureMgr.Instance.SCALE, mRect.y + 11.0f*TextureMgr.Instance.SCALE, str, gs.gsColor.Orange, TextureMgr.AlignOPT.CENTER_TOP, 1, 0.9f, true);
        // 보너스 단계
        TextureMgr.Instance.DrawFont( "font20", mRect.x + mRect.width * 0.5f, mRect.y + 47.0f * TextureMgr.Instance.SCALE,
            string.Format( Singleton<LocalizedMgr>.Instance.GetLocalText( "SOURCECODE_875" ), Singleton<EventBarMgr>.Instance.CurStep ),
            new Color32( 55, 100, 145, 255 ), TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f, true );
        // 퍼센트
        TextureMgr.Instance.DrawFont("font30_Main", mRect.x + mRect.width * 0.5f, mRect.y + 75.0f * TextureMgr.Instance.SCALE, Singleton<EventBarMgr>.Instance.Percentage(Singleton<EventBarMgr>.Instance.CurStep) + "%", Color.white, TextureMgr.AlignOPT.CENTER_MID);

        if (mShowNewMark)
        {
            mNewMarkAni.Draw( mRect.x + mRect.width * 0.5f, mRect.y );
        }

        // The first-touch hint appears only on step 1 and only before the widget has been tapped.
        if ( Singleton<EventBarMgr>.Instance.CurStep == 1 && Singleton<EventBarMgr>.Instance.NotClick )
        {
            mFirstTouch.Draw(mRect.x + 20.0f * TextureMgr.Instance.SCALE, mRect.y);
        }

        base.Draw(mat);
    }

    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);

        if (mShowNewMark)
        {
            mNewMarkAni.ToNext( timeElapsed );
        }

        // This animation advances every frame even while it is not drawn. The new mark advances
        // only while it is shown.
        mFirstTouch.ToNext(timeElapsed);

        TimeSpan diff = Singleton<EventBarMgr>.Instance.EndTime() - Singleton<TimeManager>.Instance.GetCurrentTime();
        // Removes the widget once the end time is behind the current time.
        if (diff.TotalSeconds < 0)
        {
            Destroy();
        }
    }

    public override bool onTouchUp_1(Vector2 position)
    {
        // The full bar opens before this widget is destroyed, and destroying it clears
        // ControlSmall through onDestroy.
        new UI_EventBar(GuiManager.Instance.Canvas);
        Singleton<EventBarMgr>.Instance.NotClick = false;
        Destroy();
        return true;
    }

    public override void onDestroy()
    {
        // Clearing the reference stops CloseUI from calling Destroy on a control that is already
        // gone.
        Singleton<EventBarMgr>.Instance.ControlSmall = null; 
    }
}

public class UI_EventBarGetPopup : GuiControl
{
    public UI_EventBarGetPopup(GuiControl parent)
    {
        // Covers the whole screen so the dim overlay and the popup take up the full canvas.
        OriginalInfo rect = TextureMgr.AdjRect(new Rect(0, 0, Screen.width, Screen.height));
        base.Init(parent, rect);

        new UI_EventBarRewardOKImpl(this);
    }

    protected override void RunEvent(GuiControl sender, string args)
    {
        // Only "OK" is handled. It closes both bar views, then this popup, then requests new event
        // bar info.
        if (args == "OK")
        {
            Singleton<EventBarMgr>.Instance.CloseUI();
            Destroy();
            Singleton<CNetwork>.Instance.GAME_REQ_EVENTBAR_INFO();
        }
    }

    public override void Draw(Material mat)
    {
        // Draws a half-transparent dark fill before the children, so they appear over the dim
        // layer.
        TextureMgr.Instance.DrawSolidRect(new Rect(0, 0, Screen.width, Screen.height), new Color32(25, 25, 25, 128));
        base.Draw(mat);
    }
}

public class UI_EventBarGetBtn : UI_TextBtn
{
    private Color mTextColor;
    private string m_strTextKey;
    /// <summary>
    /// Passes an empty title to the base and keeps the key, which Draw localizes every frame, so
    /// SetTextKey takes effect on the next draw.
    /// </summary>
    public UI_EventBarGetBtn(GuiControl parent, string img, string img2, string title, string args, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, Color textColor)
        : base(parent, img, img2, string.Empty, args, alignOpt, marginx, marginy, false, 1.0f)
    {
        mDisableImageName = TaiManager.Instance.GetInfo("ios_btn_notice_event_non");
        m_strTextKey = title;
        mTextColor = textColor;
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);
        // The black label is drawn centred over the button image after the base draw.
        TextureMgr.Instance.DrawFont("font20", mRect.x + mRect.width * 0.5f, mRect.y + mRect.height * 0.5f, Singleton<LocalizedMgr>.Instance.GetLocalText( m_strTextKey ), Color.black, TextureMgr.AlignOPT.CENTER_MID);
    }

    public void SetTextKey(string strKey)
    {
        m_strTextKey = strKey;
    }
}

public class UI_EventBarClose : GuiButton
{
    protected TexInfo mCancelInfoList;

    public UI_EventBarClose(GuiControl parent, string imgName, string downImage, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
        : base(parent, ConstEHeader.EHTYPE.BTN_IMAGE_EXIT)
    {
        mCancelInfoList = TaiManager.Instance.GetInfo(imgName);

        // Placed inside the parent's ControlRt by alignOpt and the margins, and sized to the named
        // image.
        OriginalInfo rect = TextureMgr.AdjRect(parent.ControlRt, alignOpt, marginx, marginy, mCancelInfoList.Width, mCancelInfoList.Height);

        base.Init(parent, rect);
    }

    public override void Draw(Material mat)
    {
        TextureMgr.Instance.DrawInfo(mCancelInfoList, new Vector2(mRect.x, mRect.y), new Vector2(1.0f, 1.0f), new Color(1.0f, 1.0f, 1.0f, 1.0f), TextureMgr.AlignOPT.LEFT_TOP);
        base.Draw(mat);
    }

    public override void ClickAction()
    {
        // Sends "close" through RunEvent for the control tree to handle.
        RunEvent(this, "close");
    }
}

public class UI_EventScrollTextView : UI_ScrollTextView
{
    string mMsgKey;
    /// <summary>
    /// msg is a localization key. UpdateText resolves it right away, so the text width is known
    /// before the first update.
    /// </summary>
    public UI_EventScrollTextView(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float  sizey, string msg, Color textcolor, bool useSmallText = false, float scrollSpeed = 0.1f)
        :base(parent, alignOpt, marginx, marginy, sizex, sizey, msg, textcolor, useSmallText, scrollSpeed)
    {
        mMsgKey = msg;
        UpdateText();
    }
    public override void Update(int timeElapsed)
    {
        // The text is refreshed before the base update, so scrolling uses the current text width.
        UpdateText();
        base.Update(timeElapsed);
    }

    public void SetTextColor(Color color)
    {
        mTextColor = color;
    }

    void UpdateText()
    {
        // Returning early when the text is unchanged keeps the scroll position from being reset
        // every frame.
        if (mMsg == Singleton<LocalizedMgr>.Instance.GetLocalText(mMsgKey))
            return;

        mMsg = Singleton<LocalizedMgr>.Instance.GetLocalText(mMsgKey);

        string fontKey = mUseSmallText ? "font20" : "font30";
        // The width is measured with the same font size that mUseSmallText selects.
        Rect rect = TextureMgr.Instance.GetDrawFontRect(fontKey, mMsg, TextureMgr.AlignOPT.LEFT_BOT);
        mTextWidth = rect.width;
        // 텍스트의 폭이 그리기 영역의 폭 내에 들어간다면 스크롤 연출 필요없음
        if (mRect.width >= mTextWidth)
            mScrolling = false;
        // 1. 클립 사용
        mUseClipRect = true;

        // 2. 좌에서 부터 그려지기 시작
        mScrollPos = 0.0f;
    }
}
