/*
 * Builds the event-bar panel and its reward popups for a five-step event whose state lives in the
 * EventBarMgr singleton. UI_EventBar reads the current step, the selected step, progress values
 * and the end time from that manager on every draw. It draws five step tabs, a gauge and a
 * countdown, and rebuilds its action button whenever a tap changes the selected step. The button's
 * "get" event sends a reward request and stores the step in TempStep, which
 * UI_EventBarRewardListOK later reads to list that step's two reward slots. The "openlist" event
 * opens UI_EventBarRewardList, whose scroll lists every filled slot of all five steps.
 */
using UnityEngine;

/// <summary>
/// Main event panel. While it is alive it registers itself as EventBarMgr.Control and clears that
/// registration in onDestroy. It destroys itself once the event's end time has passed.
/// </summary>
public class UI_EventBar : GuiControl
{
    /// <summary>
    /// Background art; its width and height also set the size of the control's rect in the
    /// constructor.
    /// </summary>
    TexInfo mBGImg;
    TexInfo mBanner;
    TexInfo mGaugeBG;
    TexInfo mGaugeBG_Before;
    TexInfo mGaugeBG_After;
    TexInfo mTopImg1;
    TexInfo mTopImg2;
    TexInfo mTopImg3;

    /// <summary>
    /// Tab variants drawn in place of mTopImg1-3 when that tab's step is the selected one.
    /// </summary>
    TexInfo mTopImg1s;
    TexInfo mTopImg2s;
    TexInfo mTopImg3s;

    TexInfo mGaugeLeft;
    TexInfo mGaugeCenter;
    TexInfo mGaugeRight;

    /// <summary>
    /// Action button for the selected step; SetBtn destroys and replaces it on every selection
    /// change.
    /// </summary>
    UI_EventBarGetBtn mBtn;

    UI_ResultGaugeNew mGauge;

    UI_EventScrollTextView mScrollView;

    float r;
    /// <summary>
    /// One animation state shared by every tab's new-reward mark; Update advances it once per
    /// frame, so all marks animate in step.
    /// </summary>
    IKAniState mNewMarkAni;
    /// <summary>
    /// Order matters here: textures load first because the rect is sized from mBGImg, and Init runs
    /// before the children so they can be placed relative to this control. mGauge and mScrollView
    /// must exist before SetBtn runs, because SetBtn recolors and refills them.
    /// </summary>
    public UI_EventBar(GuiControl parent)
    {
        mNewMarkAni = new IKAniState("TinyAni/ios_img_event_complete", true);

        mBGImg = TaiManager.Instance.GetInfo("ios_img_notice_eventbg");
        // Current event data; its mImgArea names the banner texture, and onTouchUp_1 reads the
        // same data again for the web link.
        EventBarSetData data = Singleton<EventBarMgr>.Instance.GetCurData();        
        mBanner = TaiManager.Instance.GetInfo(data.mImgArea);

        mGaugeBG = TaiManager.Instance.GetInfo("ios_img_notice_eventbg_info");
        mGaugeBG_Before = TaiManager.Instance.GetInfo("ios_img_notice_eventbg_info_before");
        mGaugeBG_After = TaiManager.Instance.GetInfo("ios_img_notice_eventbg_info_after");

        mTopImg1 = TaiManager.Instance.GetInfo("ios_btn_notice_event_tab_before");
        mTopImg2 = TaiManager.Instance.GetInfo("ios_btn_notice_event_tab_play");
        mTopImg3 = TaiManager.Instance.GetInfo("ios_btn_notice_event_tab_after");

        mTopImg1s = TaiManager.Instance.GetInfo("ios_btn_notice_event_tab_before_click");
        mTopImg2s = TaiManager.Instance.GetInfo("ios_btn_notice_event_tab_play_click");
        mTopImg3s = TaiManager.Instance.GetInfo("ios_btn_notice_event_tab_after_click");

        mGaugeLeft = TaiManager.Instance.GetInfo("ios_img_notice_eventbg_info_gauge_left");
        mGaugeCenter = TaiManager.Instance.GetInfo("ios_img_notice_eventbg_info_gauge_center");
        mGaugeRight = TaiManager.Instance.GetInfo("ios_img_notice_eventbg_info_gauge_right");
        
        // Anchored 10 and 70 units from the parent's left-bottom corner, at the background image's
        // size.
        var rect = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.LEFT_BOT,
            10f, 70f,
            mBGImg.Width, mBGImg.Height);

        Init(parent, rect);

        mGauge = new UI_ResultGaugeNew(this, TextureMgr.AlignOPT.LEFT_TOP,
            36, 210, 199, "ios_img_notice_eventbg_info_gauge_left", "ios_img_notice_eventbg_info_gauge_center", "ios_img_notice_eventbg_info_gauge_right");

        // The color given here only lasts until SetBtn, which recolors the text to match the
        // selected step's tab.
        mScrollView = new UI_EventScrollTextView(this, TextureMgr.AlignOPT.LEFT_TOP,
            30f, 150f,
            220, 20, Singleton<EventBarMgr>.Instance.EventTypeTitleKey, new Color32(160, 200, 235, 255),
            true, 0.05f);

        // RunEvent's "close" branch replaces this panel with UI_EventBarSmall.
        new UI_EventBarClose(this, "ios_btn_skill_cancel2", "ios_btn_skill_cancel2", TextureMgr.AlignOPT.RIGHT_TOP,
            -6, -6);

        // Registers this panel with the manager; onDestroy resets it to null.
        Singleton<EventBarMgr>.Instance.Control = this;
        // The panel always opens with the current step selected, whatever was selected before.
        Singleton<EventBarMgr>.Instance.SelectedStep = Singleton<EventBarMgr>.Instance.CurStep;
        SetBtn();
    }

    /// <summary>
    /// Picks the button for SelectedStep, checked in priority order: an unclaimed reward gets an
    /// active "get" button, and an ended reward step gets an "openlist" button. Any other step gets
    /// a disabled "get" button. It also recolors the title text and resets the gauge, so it must
    /// run after every change to SelectedStep.
    /// </summary>
    void SetBtn()
    {
        // Destroys the previous button first so that the old one does not stay drawn under the new
        // one.
        if(mBtn != null)
        {
            mBtn.Destroy(false);
        }
        // IsRemainRewardStep is tested first, so a step that passes both checks still gets the
        // active "get" button.
        if(Singleton<EventBarMgr>.Instance.IsRemainRewardStep(Singleton<EventBarMgr>.Instance.SelectedStep) == true)
        {
            mBtn = new UI_EventBarGetBtn(this, "ios_btn_notice_event_normal",
                "ios_btn_notice_event_click",
                "SOURCECODE_876",
                "get", TextureMgr.AlignOPT.RIGHT_BOT, 19f, 30, Color.black);
        }
        else if (Singleton<EventBarMgr>.Instance.IsEndRewardStep(Singleton<EventBarMgr>.Instance.SelectedStep) == true)
        {
            // Uses the second button skin and raises "openlist" instead of "get".
            mBtn = new UI_EventBarGetBtn(this, "ios_btn_notice_event2_normal",
                "ios_btn_notice_event2_click",
                "SOURCECODE_923",
                "openlist", TextureMgr.AlignOPT.RIGHT_BOT, 19f, 30, Color.black);
        }
        else
        {
            // Same skin and event as the claimable case, but disabled, so a tap cannot send a
            // reward request for this step.
            mBtn = new UI_EventBarGetBtn(this, "ios_btn_notice_event_normal",
                "ios_btn_notice_event_click",
                "SOURCECODE_924",
                "get", TextureMgr.AlignOPT.RIGHT_BOT, 19f, 30, Color.black);
            mBtn.Enable = false;
        }
        // Uses the same three-color palette as DrawTop: blue for a step before CurStep, orange for
        // the current step, and grey for a later one. This keeps the title text matching the
        // selected tab.
        if (Singleton<EventBarMgr>.Instance.SelectedStep < Singleton<EventBarMgr>.Instance.CurStep)
        {
            mScrollView.SetTextColor(new Color32(55, 100, 145, 255));
        }
        else if (Singleton<EventBarMgr>.Instance.SelectedStep == Singleton<EventBarMgr>.Instance.CurStep)
        {
            mScrollView.SetTextColor(gs.gsColor.Orange);
        }
        else
        {
            mScrollView.SetTextColor(new Color32(111, 111, 111, 255));
        }
        // Percentage is scaled by 0.01 for the gauge, so a value of 45 gives a gauge start of
        // 0.45. Draw shows the same value as "45%".
        mGauge.SetStart(Singleton<EventBarMgr>.Instance.Percentage(Singleton<EventBarMgr>.Instance.SelectedStep) * 0.01f);
    }

    /// <summary>
    /// Draws one step tab. type chooses the art and text color (1 for a step before CurStep, 2 for
    /// the current step, 3 for a later one), and being the selected step swaps in the "_click" art.
    /// Tabs sit 76 units apart from x = 13, so step 1 is at 13 and step 3 at 13 + 152 = 165, before
    /// scaling by SCALE.
    /// </summary>
    void DrawTop(int type, int step)
    {
        bool bSelect = false;
        if(step == Singleton<EventBarMgr>.Instance.SelectedStep)
        {
            bSelect = true;
        }

        TexInfo info;
        Color color;
        if (type == 1)
        {
            info = mTopImg1;
            if(bSelect == true)
            {
                info = mTopImg1s;
            }
            color = new Color32(55, 100, 145, 255);
        }
        else if (type == 2)
        {
            info = mTopImg2;
            if (bSelect == true)
            {
                info = mTopImg2s;
            }
            color = gs.gsColor.Orange;
        }
        else
        {
            info = mTopImg3;
            if (bSelect == true)
            {
                info = mTopImg3s;
            }
            color = new Color32(111, 111, 111, 255);
        }
        // The tab title is a localized format string filled with the step number.
        var title = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_875"), step);
        TextureMgr.Instance.DrawInfo(info, 
            mRect.x + (13 + 76*(step-1)) * TextureMgr.Instance.SCALE, 
            mRect.y + 116 * TextureMgr.Instance.SCALE, TextureMgr.AlignOPT.LEFT_TOP);

        // The 35-unit offset centers the title inside the tab whose left edge is at 13 +
        // 76*(step-1).
        TextureMgr.Instance.DrawFont("font20",
            mRect.x + (13 + 76 * (step - 1)+35) * TextureMgr.Instance.SCALE, 
            mRect.y + 119 * TextureMgr.Instance.SCALE,
            title, color, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.9f);

        // A step with an unclaimed reward also gets the animated mark, drawn 51 units into its tab
        // column and slightly above the tab.
        if(Singleton<EventBarMgr>.Instance.IsRemainRewardStep(step) == true)
        {
            mNewMarkAni.Draw(
                mRect.x + (51 + 76 * (step - 1)) * TextureMgr.Instance.SCALE,
                mRect.y + 107 * TextureMgr.Instance.SCALE);
        }
    }

    /// <summary>
    /// Checks the remaining time every frame and destroys the panel as soon as EndTime is in the
    /// past.
    /// </summary>
    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);
        if (  (Singleton<EventBarMgr>.Instance.EndTime() - Singleton<TimeManager>.Instance.GetCurrentTime()).TotalSeconds < 0)
        {
            Destroy(false);
        }
        mNewMarkAni.ToNext(timeElapsed);
    }

    /// <summary>
    /// Draw order: background, banner, gauge backdrop, five tabs, the "current/goal" text and the
    /// countdown. base.Draw then draws the child controls, and the percentage text comes last so it
    /// lands on top of the gauge.
    /// </summary>
    public override void Draw(Material mat)
    {
        TextureMgr.Instance.DrawInfo(mBGImg,
            mRect.x, mRect.y,
            TextureMgr.AlignOPT.LEFT_TOP);
        TextureMgr.Instance.DrawInfo(mBanner,
            mRect.x + 11 * TextureMgr.Instance.SCALE,
            mRect.y + 36 * TextureMgr.Instance.SCALE,
            TextureMgr.AlignOPT.LEFT_TOP);

        // The gauge backdrop follows the same before/current/after split as the tabs, comparing
        // SelectedStep to CurStep.
        if(Singleton<EventBarMgr>.Instance.SelectedStep < Singleton<EventBarMgr>.Instance.CurStep)
        {
            TextureMgr.Instance.DrawInfo(mGaugeBG_Before,
            mRect.x + 13 * TextureMgr.Instance.SCALE,
            mRect.y + 142 * TextureMgr.Instance.SCALE,
            TextureMgr.AlignOPT.LEFT_TOP);
        }
        else if(Singleton<EventBarMgr>.Instance.SelectedStep == Singleton<EventBarMgr>.Instance.CurStep)
        {
            TextureMgr.Instance.DrawInfo(mGaugeBG,
            mRect.x + 13 * TextureMgr.Instance.SCALE,
            mRect.y + 142 * TextureMgr.Instance.SCALE,
            TextureMgr.AlignOPT.LEFT_TOP);
        }
        else
        {
            TextureMgr.Instance.DrawInfo(mGaugeBG_After,
            mRect.x + 13 * TextureMgr.Instance.SCALE,
            mRect.y + 142 * TextureMgr.Instance.SCALE,
            TextureMgr.AlignOPT.LEFT_TOP);
        }
        // The step count is fixed at five. Each tab's type depends on CurStep, not on the
        // selection, so selecting a step changes only its art through bSelect.
        for (int i = 0; i < 5; ++i)
        {
            if (i + 1 < Singleton<EventBarMgr>.Instance.CurStep)
            {
                DrawTop(1, i + 1);
            }
            else if (i + 1 == Singleton<EventBarMgr>.Instance.CurStep)
            {
                DrawTop(2, i + 1);
            }
            else
            {
                DrawTop(3, i + 1);
            }
        }

        // Shows "current/goal" for the selected step, for example "120/300".
        TextureMgr.Instance.DrawFont("font30_Main",
            mRect.x + 31 * TextureMgr.Instance.SCALE, mRect.y + 173 * TextureMgr.Instance.SCALE,
            Singleton<EventBarMgr>.Instance.GetCurValue(Singleton<EventBarMgr>.Instance.SelectedStep).ToString()
            + "/" + Singleton<EventBarMgr>.Instance.GetGoalValue(Singleton<EventBarMgr>.Instance.SelectedStep).ToString(),
            Color.white,
            TextureMgr.AlignOPT.LEFT_TOP);

        // Hours are counted in total (Hours + Days*24), so a remaining time of 2 days 5 h 3 min 7
        // s prints as "53:03:07".
        var diff = Singleton<EventBarMgr>.Instance.EndTime() - Singleton<TimeManager>.Instance.GetCurrentTime();
        string time;
        int iValue = diff.Hours + diff.Days * 24;
        // More than 999 total hours is shown as "999:00:00" instead of the real value.
        if (iValue > 999)
        {
            time = "999:00:00";
        }
        else
        {
            time = string.Format("{0:00}:{1:00}:{2:00}", diff.Hours + diff.Days * 24, diff.Minutes, diff.Seconds);
        }
        TextureMgr.Instance.DrawFontOld("font20_Main",
            mRect.x + 58 * TextureMgr.Instance.SCALE, mRect.y + 12 * TextureMgr.Instance.SCALE,
            time, gs.gsColor.Orange,
            TextureMgr.AlignOPT.CENTER_TOP, 1, 0.9f);

        // Draws the children (gauge, button, scrolling title and close button) before the
        // percentage label below.
        base.Draw(mat);

        var fullStr = Singleton<EventBarMgr>.Instance.Percentage(Singleton<EventBarMgr>.Instance.SelectedStep).ToString() + "%";
        TextureMgr.Instance.DrawFont("font20OutLine",
            mRect.x + 140 * TextureMgr.Instance.SCALE, mRect.y + 215 * TextureMgr.Instance.SCALE,
            fullStr, Color.white,
            TextureMgr.AlignOPT.CENTER_MID, 3);
    }

    /// <summary>
    /// Handles events raised by the child controls.
    /// </summary>
    protected override void RunEvent(GuiControl sender, string args)
    {
        // Opens the small bar on the root canvas before destroying this panel.
        if(args == "close")
        {
            new UI_EventBarSmall(GuiManager.Instance.Canvas);
            Destroy(false);
        }
        else if(args == "get")
        {
            // Sends the reward request for SelectedStep and saves that step in TempStep, so reward
            // popups built later from TempStep keep this step even if the selection changes.
            Singleton<CNetwork>.Instance.GAME_REQ_EVENTBAR_REWARD_RECEIVE(Singleton<EventBarMgr>.Instance.SelectedStep);
            Singleton<EventBarMgr>.Instance.TempStep = Singleton<EventBarMgr>.Instance.SelectedStep;
        }
        else if (args == "openlist")
        {
            // Opens the all-steps reward list as a full-screen overlay on the root canvas.
            new UI_EventBarRewardList(GuiManager.Instance.Canvas);
        }
    }
    /// <summary>
    /// Splits the panel into tap regions. The top 40% of its height, within the left 80% of its
    /// width, opens the event's web link when mWebLink is set. The band from 40% to 70% of the
    /// height is divided into five equal columns that select steps 1 to 5.
    /// </summary>
    public override bool onTouchUp_1(Vector2 position)
    {
        if(position.x > mRect.x &&
           mRect.x + mRect.width * 0.8f > position.x &&
           position.y > mRect.y &&
           mRect.y + mRect.height * 0.4f > position.y)
        {
            EventBarSetData data = Singleton<EventBarMgr>.Instance.GetCurData();
            if(data.mWebLink == true)
            {
                Application.OpenURL(data.mWebLinkAddress);
            }
           
        }
        Debug.Log(position);
        // Bounds are strict, so a tap exactly on an edge of the band selects nothing.
        if(position.x > mRect.x && position.x < mRect.xMax &&
            position.y > mRect.y + mRect.height*0.4f && position.y < mRect.y + mRect.height*0.7f)
        {
            // Each column is 20% of the width. A tap at 50% of the width fails the 0.2 and 0.4
            // tests and passes the 0.6 test, so it selects step 3.
            if(position.x < mRect.x + mRect.width* 0.2f)
            {
                Singleton<EventBarMgr>.Instance.SelectedStep = 1;
            }
            else if (position.x < mRect.x + mRect.width * 0.4f)
            {
                Singleton<EventBarMgr>.Instance.SelectedStep = 2;
            }
            else if (position.x < mRect.x + mRect.width * 0.6f)
            {
                Singleton<EventBarMgr>.Instance.SelectedStep = 3;
            }
            else if (position.x < mRect.x + mRect.width * 0.8f)
            {
                Singleton<EventBarMgr>.Instance.SelectedStep = 4;
            }
            else
            {
                Singleton<EventBarMgr>.Instance.SelectedStep = 5;
            }
            // Rebuilds the button, colors and gauge for the new selection.
            SetBtn();
            Debug.Log("Step : " + Singleton<EventBarMgr>.Instance.SelectedStep);
        }
        // Returns true for every touch, including taps outside both regions.
        return true;
    }
    /// <summary>
    /// Clears the manager's reference so that it stops pointing at this destroyed panel.
    /// </summary>
    public override void onDestroy()
    {
        Singleton<EventBarMgr>.Instance.Control =  null;
    }
}

/// <summary>
/// Full-screen dimmed overlay that hosts the all-steps reward list. The back key, gamepad button 0
/// or an "OK" event closes it.
/// </summary>
public class UI_EventBarRewardList : GuiControl
{
    public UI_EventBarRewardList(GuiControl parent)
    {
        // Covers the whole screen, so the dimming and touch area span the full display.
        var rect = TextureMgr.AdjRect(new Rect(0, 0, Screen.width, Screen.height));

        Init(parent, rect);

        new UI_EventBarRewardListImpl(this);
    }
    public override bool OnKeyEvent(KeyEvent e)
    {
        // Key-up events for back and gamepad button 0 close the overlay and return true; other
        // keys return false and are not handled here.
        if (e.keyType == KeyEventType.BackKey_Up || e.keyType == KeyEventType.GamepadButton0_Up )
        {
            Destroy(false);
            return true;
        }
        return false;
    }

    public override void Draw(Material mat)
    {
        // Fills the screen with 30% black first so the popup children draw over the dimmed scene.
        TextureMgr.Instance.DrawSolidRect(mRect, new Color(0, 0, 0, 0.3f));
        base.Draw(mat);
    }

    protected override void RunEvent(GuiControl sender, string args)
    {
        if (args == "OK")
        {
            Destroy(false);
        }
    }
}

/// <summary>
/// Image close button with the popup-close art; when clicked, it destroys its parent control
/// instead of itself.
/// </summary>
public class UI_EventBarRewardListCloseBtn : Gui2ImgBtn
{
    public UI_EventBarRewardListCloseBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt,
        float marginx, float marginy) : base(parent,
        "ios_btn_popup_close_normal", "ios_btn_popup_close_click",
        alignOpt, marginx, marginy, ConstEHeader.EHTYPE.EH_EVENT_BAR_REWARD_LIST_CLOSE_BTN)
    {
    }

    public override void ClickAction()
    {
        Parent.Destroy(false);
    }
}

/// <summary>
/// Centered popup that lists the rewards for the step stored in TempStep, with an OK button and
/// text lines below the list.
/// </summary>
public class UI_EventBarRewardOKImpl : GuiControl
{
    TexInfo mBGImg;
    TexInfo mBG2;
    string mStr;
    /// <summary>
    /// The popup is sized from mBGImg and centered in the parent, and the reward list sits 95 units
    /// from its top.
    /// </summary>
    public UI_EventBarRewardOKImpl(GuiControl parent)
    {
        mBGImg = TaiManager.Instance.GetTexInfo("ios_img_popup_complete");
        mBG2 = TaiManager.Instance.GetTexInfo("ios_img_popup_notice_eventlistbg01");

        var rect = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.CENTER_MID,
            0, 0, mBGImg.Width, mBGImg.Height);
        Init(parent, rect);

        new UI_EventBarRewardListOK(this, TextureMgr.AlignOPT.CENTER_TOP,
            0, 95,
            566, 330, 3);

        new UI_TextBtnMiddle(this, "ios_btn_popup_02_normal", "ios_btn_popup_02_click",
            Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_72"),
            "OK", TextureMgr.AlignOPT.CENTER_BOT, 0, 26);

        string titleTemp = Singleton<LocalizedMgr>.Instance.GetLocalText(Singleton<EventBarMgr>.Instance.EventTypeTitleKey);
        // Formatted once here with TempStep, so later changes to TempStep do not change the text
        // while the popup is open.
        mStr = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_916"), Singleton<EventBarMgr>.Instance.TempStep);
        Debug.Log(mStr);
    }

    /// <summary>
    /// Draws the frame, the inner list backdrop at (29, 85), the title, the step message, a second
    /// message and a divider line, then the children (list and OK button).
    /// </summary>
    public override void Draw(Material mat)
    {
        TextureMgr.Instance.DrawInfo(mBGImg,
            mRect.x, mRect.y,
            TextureMgr.AlignOPT.LEFT_TOP);

        TextureMgr.Instance.DrawInfo(mBG2,
            mRect.x + 29 * TextureMgr.Instance.SCALE,
            mRect.y + 85 * TextureMgr.Instance.SCALE,
            TextureMgr.AlignOPT.LEFT_TOP);

        TextureMgr.Instance.DrawFont("font30",
            mRect.x + mRect.width * 0.5f,
            mRect.y + 51 * TextureMgr.Instance.SCALE,
            Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_914"),
            Color.white, TextureMgr.AlignOPT.CENTER_MID);
        TextureMgr.Instance.DrawFont("font30",
            mRect.x + mRect.width * 0.5f,
            mRect.y + 347 * TextureMgr.Instance.SCALE,
            mStr,
            Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.85f);

        TextureMgr.Instance.DrawFont("font30",
            mRect.x + mRect.width * 0.5f,
            mRect.y + 417 * TextureMgr.Instance.SCALE,
            Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_917"),
            Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.85f);

        TextureMgr.Instance.DrawMsgBoxLine(
            mRect.x + 48 * TextureMgr.Instance.SCALE,
            mRect.y + 390 * GuiControl.SCALE,
            580);
        base.Draw(mat);
    }
}

/// <summary>
/// Centered popup that uses the same frame as UI_EventBarRewardOKImpl with a different inner
/// backdrop. It shows the rewards of all five steps in a scrolling list.
/// </summary>
public class UI_EventBarRewardListImpl : GuiControl
{
    TexInfo mBGImg;
    TexInfo mBG2;

    public UI_EventBarRewardListImpl(GuiControl parent)
    {
        mBGImg = TaiManager.Instance.GetTexInfo("ios_img_popup_complete");
        mBG2 = TaiManager.Instance.GetTexInfo("ios_img_popup_notice_eventlistbg02");

        var rect = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.CENTER_MID, 
            0, 0, mBGImg.Width, mBGImg.Height);

        Init(parent, rect);

        // Same list size and position as the single-step popup, so the two popups share one
        // layout.
        new UI_EventBarRewardListScroll(this, TextureMgr.AlignOPT.CENTER_TOP,
            0, 95,
            566, 330, 3);

        new UI_TextBtnMiddle(this, "ios_btn_popup_02_normal", "ios_btn_popup_02_click",
            Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_72"), 
            "OK", TextureMgr.AlignOPT.CENTER_BOT, 0, 26);
    }

    public override void Draw(Material mat)
    {
        TextureMgr.Instance.DrawInfo(mBGImg,
            mRect.x, mRect.y,
            TextureMgr.AlignOPT.LEFT_TOP);

        TextureMgr.Instance.DrawInfo(mBG2,
            mRect.x + 29 * TextureMgr.Instance.SCALE,
            mRect.y + 85 * TextureMgr.Instance.SCALE,
            TextureMgr.AlignOPT.LEFT_TOP);

        TextureMgr.Instance.DrawFont("font30",
            mRect.x + mRect.width * 0.5f,
            mRect.y + 51 * TextureMgr.Instance.SCALE,
            Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_915"),
            Color.white, TextureMgr.AlignOPT.CENTER_MID);
        
        base.Draw(mat);
    }
}

/// <summary>
/// Lists only TempStep's rewards, with up to two items. A reward type of 0 marks an empty slot and
/// is skipped. A TempStep outside 1 to 5 matches no branch and leaves the list empty.
/// </summary>
public class UI_EventBarRewardListOK : GuiListCtrl
{
    public UI_EventBarRewardListOK(GuiControl parent, 
        TextureMgr.AlignOPT alignOpt, 
        float marginx, float marginy, float sizex, float sizey, float gap = 0) :
        base(parent, alignOpt, marginx, marginy, sizex, sizey, gap)
    {

        if (Singleton<EventBarMgr>.Instance.TempStep == 1)
        {
            if (Singleton<EventBarMgr>.Instance.mMsg.rewardType1_Step1 != 0)
            {
                // Passes 0 as the last argument, where the all-steps list passes the step number.
                new UI_EventBarRewardItem(this, Singleton<EventBarMgr>.Instance.mMsg.rewardType1_Step1,
                    Singleton<EventBarMgr>.Instance.mMsg.rewardValue1_Step1, Singleton<EventBarMgr>.Instance.mMsg.rewardCount1_Step1, 0);
            }
            if (Singleton<EventBarMgr>.Instance.mMsg.rewardType2_Step1 != 0)
            {
                new UI_EventBarRewardItem(this, Singleton<EventBarMgr>.Instance.mMsg.rewardType2_Step1, 
                    Singleton<EventBarMgr>.Instance.mMsg.rewardValue2_Step1, Singleton<EventBarMgr>.Instance.mMsg.rewardCount2_Step1, 0);
            }
            

        }
        else if (Singleton<EventBarMgr>.Instance.TempStep == 2)
        {
            if (Singleton<EventBarMgr>.Instance.mMsg.rewardType1_Step2 != 0)
            {
                new UI_EventBarRewardItem(this, Singleton<EventBarMgr>.Instance.mMsg.rewardType1_Step2, 
                    Singleton<EventBarMgr>.Instance.mMsg.rewardValue1_Step2, Singleton<EventBarMgr>.Instance.mMsg.rewardCount1_Step2, 0);
            }
            if (Singleton<EventBarMgr>.Instance.mMsg.rewardType2_Step2 != 0)
            {
                new UI_EventBarRewardItem(this, Singleton<EventBarMgr>.Instance.mMsg.rewardType2_Step2, 
                    Singleton<EventBarMgr>.Instance.mMsg.rewardValue2_Step2, Singleton<EventBarMgr>.Instance.mMsg.rewardCount2_Step2, 0);
            }
            
        }
        else if (Singleton<EventBarMgr>.Instance.TempStep == 3)
        {
            if (Singleton<EventBarMgr>.Instance.mMsg.rewardType1_Step3 != 0)
            {
                new UI_EventBarRewardItem(this, Singleton<EventBarMgr>.Instance.mMsg.rewardType1_Step3, 
                    Singleton<EventBarMgr>.Instance.mMsg.rewardValue1_Step3, Singleton<EventBarMgr>.Instance.mMsg.rewardCount1_Step3, 0);
            }
            if (Singleton<EventBarMgr>.Instance.mMsg.rewardType2_Step3 != 0)
            {
                new UI_EventBarRewardItem(this, Singleton<EventBarMgr>.Instance.mMsg.rewardType2_Step3,
                    Singleton<EventBarMgr>.Instance.mMsg.rewardValue2_Step3, Singleton<EventBarMgr>.Instance.mMsg.rewardCount2_Step3, 0);
            }
            
        }
        else if (Singleton<EventBarMgr>.Instance.TempStep == 4)
        {
            if (Singleton<EventBarMgr>.Instance.mMsg.rewardType1_Step4 != 0)
            {
                new UI_EventBarRewardItem(this, Singleton<EventBarMgr>.Instance.mMsg.rewardType1_Step4, 
                    Singleton<EventBarMgr>.Instance.mMsg.rewardValue1_Step4, Singleton<EventBarMgr>.Instance.mMsg.rewardCount1_Step4, 0);
            }
            if (Singleton<EventBarMgr>.Instance.mMsg.rewardType2_Step4 != 0)
            {
                new UI_EventBarRewardItem(this, Singleton<EventBarMgr>.Instance.mMsg.rewardType2_Step4,
                    Singleton<EventBarMgr>.Instance.mMsg.rewardValue2_Step4, Singleton<EventBarMgr>.Instance.mMsg.rewardCount2_Step4, 0);
            }
            
        }
        else if (Singleton<EventBarMgr>.Instance.TempStep == 5)
        {
            if (Singleton<EventBarMgr>.Instance.mMsg.rewardType1_Step5 != 0)
            {
                new UI_EventBarRewardItem(this, Singleton<EventBarMgr>.Instance.mMsg.rewardType1_Step5,
                    Singleton<EventBarMgr>.Instance.mMsg.rewardValue1_Step5, Singleton<EventBarMgr>.Instance.mMsg.rewardCount1_Step5, 0);
            }
            if (Singleton<EventBarMgr>.Instance.mMsg.rewardType2_Step5 != 0)
            {
                new UI_EventBarRewardItem(this, Singleton<EventBarMgr>.Instance.mMsg.rewardType2_Step5,
                    Singleton<EventBarMgr>.Instance.mMsg.rewardValue2_Step5, Singleton<EventBarMgr>.Instance.mMsg.rewardCount2_Step5, 0);
            }
             
        }
    }
}

/// <summary>
/// Walks steps 1 to 5 in order, slot 1 before slot 2, so items appear in step order, up to ten of
/// them. Slots whose type is 0 are skipped, and each item gets its step number as the last
/// argument.
/// </summary>
public class UI_EventBarRewardListScroll : GuiListCtrl
{
    public UI_EventBarRewardListScroll(GuiControl parent,
    TextureMgr.AlignOPT alignOpt,
    float marginx, float marginy, float sizex, float sizey, float gap = 0) :
        base(parent, alignOpt, marginx, marginy, sizex, sizey, gap)
    {
        if (Singleton<EventBarMgr>.Instance.mMsg.rewardType1_Step1 != 0)
        {
            new UI_EventBarRewardItem(this, Singleton<EventBarMgr>.Instance.mMsg.rewardType1_Step1,
                Singleton<EventBarMgr>.Instance.mMsg.rewardValue1_Step1, Singleton<EventBarMgr>.Instance.mMsg.rewardCount1_Step1, 1);
        }
        if (Singleton<EventBarMgr>.Instance.mMsg.rewardType2_Step1 != 0)
        {
            new UI_EventBarRewardItem(this, Singleton<EventBarMgr>.Instance.mMsg.rewardType2_Step1,
                Singleton<EventBarMgr>.Instance.mMsg.rewardValue2_Step1, Singleton<EventBarMgr>.Instance.mMsg.rewardCount2_Step1, 1);
        }
        if (Singleton<EventBarMgr>.Instance.mMsg.rewardType1_Step2 != 0)
        {
            new UI_EventBarRewardItem(this, Singleton<EventBarMgr>.Instance.mMsg.rewardType1_Step2,
                Singleton<EventBarMgr>.Instance.mMsg.rewardValue1_Step2, Singleton<EventBarMgr>.Instance.mMsg.rewardCount1_Step2, 2);
        }
        if (Singleton<EventBarMgr>.Instance.mMsg.rewardType2_Step2 != 0)
        {
            new UI_EventBarRewardItem(this, Singleton<EventBarMgr>.Instance.mMsg.rewardType2_Step2,
                Singleton<EventBarMgr>.Instance.mMsg.rewardValue2_Step2, Singleton<EventBarMgr>.Instance.mMsg.rewardCount2_Step2, 2);
        }
        if (Singleton<EventBarMgr>.Instance.mMsg.rewardType1_Step3 != 0)
        {
            new UI_EventBarRewardItem(this, Singleton<EventBarMgr>.Instance.mMsg.rewardType1_Step3,
                Singleton<EventBarMgr>.Instance.mMsg.rewardValue1_Step3, Singleton<EventBarMgr>.Instance.mMsg.rewardCount1_Step3, 3);
        }
        if (Singleton<EventBarMgr>.Instance.mMsg.rewardType2_Step3 != 0)
        {
            new UI_EventBarRewardItem(this, Singleton<EventBarMgr>.Instance.mMsg.rewardType2_Step3,
                Singleton<EventBarMgr>.Instance.mMsg.rewardValue2_Step3, Singleton<EventBarMgr>.Instance.mMsg.rewardCount2_Step3, 3);
        }
        if (Singleton<EventBarMgr>.Instance.mMsg.rewardType1_Step4 != 0)
        {
            new UI_EventBarRewardItem(this, Singleton<EventBarMgr>.Instance.mMsg.rewardType1_Step4,
                Singleton<EventBarMgr>.Instance.mMsg.rewardValue1_Step4, Singleton<EventBarMgr>.Instance.mMsg.rewardCount1_Step4, 4);
        }
        if (Singleton<EventBarMgr>.Instance.mMsg.rewardType2_Step4 != 0)
        {
            new UI_EventBarRewardItem(this, Singleton<EventBarMgr>.Instance.mMsg.rewardType2_Step4,
                Singleton<EventBarMgr>.Instance.mMsg.rewardValue2_Step4, Singleton<EventBarMgr>.Instance.mMsg.rewardCount2_Step4, 4);
        }
        if (Singleton<EventBarMgr>.Instance.mMsg.rewardType1_Step5 != 0)
        {
            new UI_EventBarRewardItem(this, Singleton<EventBarMgr>.Instance.mMsg.rewardType1_Step5,
                Singleton<EventBarMgr>.Instance.mMsg.rewardValue1_Step5, Singleton<EventBarMgr>.Instance.mMsg.rewardCount1_Step5, 5);
        }
        if (Singleton<EventBarMgr>.Instance.mMsg.rewardType2_Step5 != 0)
        {
            new UI_EventBarRewardItem(this, Singleton<EventBarMgr>.Instance.mMsg.rewardType2_Step5,
                Singleton<EventBarMgr>.Instance.mMsg.rewardValue2_Step5, Singleton<EventBarMgr>.Instance.mMsg.rewardCount2_Step5, 5);
        }
    }
}
