/*
 * Draws one trophy card: its lit or grey background and trophy image, its name, any accumulated
 * rewards, a countdown gauge to the next reward and an owned-count badge. The constructor resolves
 * the trophy's XML data through TrophyMgr and picks the reward icon from rewardType1. It also adds
 * upgrade, buy or renew buttons depending on ownership, shop availability and reward end time.
 * Each Update call re-fetches the trophy from TrophyMgr and recomputes the accumulated count, the
 * remaining-time text and the gauge rate that Draw reads. A touch either requests the accumulated
 * reward from the server or opens a UI_TrophyPopup, while the buy and renew buttons route through
 * RunEvent to open UI_InappTrophyBuyPopup.
 */
using UnityEngine;
using System;
using NetMessage;

public class UI_TrophyBase : GuiControl
{
    private bool checkFirst = true;

    private string mTrophyName;
    private TexInfo mLight;   // 빛 이미지
    private TexInfo mTrophy;  // 트로피 이미지
    private TexInfo mTrophy_b; // 트로피 흑백 이미지
    private TexInfo mBG_off;  // 배경 이미지(혹백)
    private TexInfo mBG_on;   // 배경 이미지(컬러)
    private TexInfo mBadgeImg;
    /// <summary>
    /// Always true here, so the constructor switches to the larger gauge textures and Draw lifts
    /// the gauge by 36 units.
    /// </summary>
    private bool mBigBG = true;
    
    private TexInfo mGaugeBG;
    private TexInfo mGauge;

    private DateTime mEndTime;
    private TimeSpan mWaitingTime;
    private int mRemainSecond;
    private string mRemainTime;
    /// <summary>
    /// Gauge fill fraction from 0 to 1; the unowned case sets -1 so DrawGauge draws only the empty
    /// background.
    /// </summary>
    private float mRate;
    /// <summary>
    /// Number of rewards accumulated and not yet claimed. Above zero, the card shows the light and
    /// colored background and the accumulate panel, and a touch claims the rewards.
    /// </summary>
    private int m_iAccCnt = 0;
    private TrophyBase mTrophyData;
    private TrophyXmlData mXmldata;

    private TexInfo mIconImg;
    private TexInfo mAccuBack;
    private TexInfo mRewardBtnImg;
    private TexInfo mRewardBtn_non;

    /// <summary>
    /// Copied from the trophy in the constructor; the button decisions there read the owned count
    /// and reward end time from it.
    /// </summary>
    NetMessage.TROPHY_INFO mTrophyInfo;

    public UI_TrophyBase(GuiControl parent, TextureMgr.AlignOPT alignOpt, TrophyBase trophy)
    {
        // The card is 266 by 420 units, placed by the given alignment inside the parent's
        // ControlRt.
        OriginalInfo pos = TextureMgr.AdjRect(parent.ControlRt, alignOpt, 0, 0, 266, 420);
        Init(parent, pos);

        mTrophyData = trophy;

        // 그림들을 할당해주자.
        mBadgeImg = TaiManager.Instance.GetInfo("trophy_num_bg");
        mAccuBack = TaiManager.Instance.GetInfo("ios_img_trophy_accrue_bg");
        mRewardBtnImg = TaiManager.Instance.GetInfo("ios_img_trophy_accrue_btn");
        mRewardBtn_non = TaiManager.Instance.GetInfo("ios_img_trophy_accrue_btn_non");
        if(mTrophyData != null)
        {
            mTrophyInfo = mTrophyData.mTrophyInfo;
            mXmldata = Singleton<TrophyMgr>.Instance.GetData(mTrophyData.mTrophyInfo.trophyId);
            m_iAccCnt = mTrophyData.CountAccumulate();

            // Without XML data the constructor stops here, and the textures and child buttons
            // below are never created. Update and Draw both return early on a null mXmldata, so
            // such a card draws nothing of its own.
            if (mXmldata == null) return;

            // GetWaitingTime is read as minutes, because TimeSpan(hours, minutes, seconds) puts it
            // in the middle slot; mEndTime is one interval after the last reward time.
            TimeSpan waitingTime = new TimeSpan(0, mTrophyData.GetWaitingTime(), 0);
            mEndTime = mTrophyData.RewardTime + waitingTime;
            mWaitingTime = Singleton<TimeManager>.Instance.GetCurrentTime() - mTrophyData.RewardTime;
            mTrophyName = Singleton<LocalizedMgr>.Instance.GetLocalText(mXmldata.trophyName, false);

            // rewardType1 is upper-cased before each comparison, so "item" and "Item" both match.
            // A type outside these seven leaves mIconImg null.
            if(mXmldata.rewardType1.ToUpper() == "ITEM")
            {
                mIconImg = TaiManager.Instance.GetInfo(gs.gsString.GetItemTextureName(mXmldata.rewardID1));
            }
            else if (mXmldata.rewardType1.ToUpper() == "STAR")
            {
                // For the four currency types, CheckMoneyLimit on server country and language
                // index chooses between two icon sets, for example "ios_img_sp" against the result
                // cash icon for "STAR".
                if (Singleton<FlagLimitMgr>.Instance.CheckMoneyLimit(
                        Singleton<ConnectMgr>.Instance.m_strGameServerCountry,
                        Singleton<LocalizedMgr>.Instance.LocalIndex)
                    ) mIconImg = TaiManager.Instance.GetInfo("ios_img_sp");
                else
                    mIconImg = TaiManager.Instance.GetInfo("ios_img_popup_result_cash");
            }
            else if (mXmldata.rewardType1.ToUpper() == "GP")
            {
                if (Singleton<FlagLimitMgr>.Instance.CheckMoneyLimit(
                        Singleton<ConnectMgr>.Instance.m_strGameServerCountry,
                        Singleton<LocalizedMgr>.Instance.LocalIndex)
                    ) mIconImg = TaiManager.Instance.GetInfo("ios_img_gp");
                else
                    mIconImg = TaiManager.Instance.GetInfo("ios_img_popup_result_gp");
            }
            else if (mXmldata.rewardType1.ToUpper() == "PAIDSP")
            {
                if (Singleton<FlagLimitMgr>.Instance.CheckMoneyLimit(
                        Singleton<ConnectMgr>.Instance.m_strGameServerCountry,
                        Singleton<LocalizedMgr>.Instance.LocalIndex)
                    ) mIconImg = TaiManager.Instance.GetInfo("ios_img_paidsp");
                else
                    mIconImg = TaiManager.Instance.GetInfo("ios_img_popup_result_cash");
            }
            else if (mXmldata.rewardType1.ToUpper() == "PAIDGP")
            {
                if (Singleton<FlagLimitMgr>.Instance.CheckMoneyLimit(
                        Singleton<ConnectMgr>.Instance.m_strGameServerCountry,
                        Singleton<LocalizedMgr>.Instance.LocalIndex)
                    ) mIconImg = TaiManager.Instance.GetInfo("ios_img_paidgp");
                else
                    mIconImg = TaiManager.Instance.GetInfo("ios_img_popup_result_gp");
            }
            else if (mXmldata.rewardType1.ToUpper() == "CHIP")
            {
                mIconImg = TaiManager.Instance.GetInfo("ios_img_popup_result_coin");
            }
            else if (mXmldata.rewardType1.ToUpper() == "HEART")
            {
                mIconImg = TaiManager.Instance.GetInfo("ios_img_popup_result_drink");
            }

            // The upgrade button is added only for an owned trophy for which TrophyShopMgr returns
            // upgrade data for this ID and owned count.
            if (mTrophyInfo != null && mTrophyInfo.trophyCount != 0)
            {
                var upgradableTrophy = Singleton<TrophyShopMgr>.Instance.GetDataFromTrophyRoom(mTrophyInfo.trophyId, mTrophyInfo.trophyCount);
                if(upgradableTrophy != null)
                {
                    new UI_TrophyUpgradeBtn(this, TextureMgr.AlignOPT.CENTER_TOP, 0.0f, 40.0f,  trophy, upgradableTrophy);
                }
            }
            // Renewal trophies get at most one shop button. It is "buy" when not owned and IsAble
            // passes, or "renew" when owned, the current time is past rewardEndTime and IsAble
            // passes. RunEvent matches these lowercase event strings.
            if (mXmldata.trophyType == TrophyXmlData.TrophyType.Renewal)
            {
                if (mTrophyInfo.trophyCount == 0 && Singleton<TrophyShopMgr>.Instance.IsAble(mXmldata.trophyID))
                {
                    new UI_TextBtn(this, "ios_btn_trophy_room", "ios_btn_trophy_room_click", 
                        Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2035"), "buy", TextureMgr.AlignOPT.CENTER_TOP, 
                        0.0f, 30.0f, false);
                }
                else if(mTrophyInfo.trophyCount > 0 && 
                     Singleton<TimeManager>.Instance.GetCurrentTime() > Singleton<TimeManager>.Instance.SetTime(mTrophyInfo.rewardEndTime) &&
                     Singleton<TrophyShopMgr>.Instance.IsAble(mXmldata.trophyID))
                {
                    new UI_TextBtn(this, "ios_img_trophy_upgrade", "ios_img_trophy_upgrade", 
                        Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2036"), "renew", TextureMgr.AlignOPT.CENTER_TOP, 
                        0.0f, 30.0f, false);
                }
            }
        }
        
        mBG_off = TaiManager.Instance.GetInfo("ios_img_trophybg_off");
        mBG_on = TaiManager.Instance.GetInfo("ios_img_trophybg_on");

        mLight = TaiManager.Instance.GetInfo("ios_img_trophybg_light");
        // The "_b" suffix names the grayscale version of the trophy image, which Draw uses while
        // the owned count is zero.
        mTrophy = TaiManager.Instance.GetInfo(mXmldata.imgName);
        mTrophy_b = TaiManager.Instance.GetInfo(mXmldata.imgName + "_b");
        mGaugeBG = TaiManager.Instance.GetInfo("ios_img_trophy_time_bg");
        mGauge = TaiManager.Instance.GetInfo("ios_img_trophy_time_gauge");

        // The small gauge textures loaded just above are replaced whenever mBigBG is set.
        if(mBigBG)
        {
            mGaugeBG = TaiManager.Instance.GetInfo("ios_img_trophy_time2_bg");
            mGauge = TaiManager.Instance.GetInfo("ios_img_trophy_time2_gauge");
        }

        mRemainTime = "12:33:13";
         
        // The accumulate info button sits at the card's top-right and receives the same trophy
        // object.
        new UI_TrophyPopupAccuInfoBtn(this, TextureMgr.AlignOPT.RIGHT_TOP, ValueTester.GetValue(41, 9), ValueTester.GetValue(42, 10), mTrophyData);
    }

    /// <summary>
    /// Re-fetching the trophy by ID on each call lets claims and new accumulations made elsewhere
    /// show up without rebuilding the card.
    /// </summary>
    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);

        if (mXmldata == null) return;

        mTrophyData = Singleton<TrophyMgr>.Instance.GetInfo(mTrophyData.mTrophyInfo.trophyId);

        TimeSpan waitingTime = new TimeSpan(0, mTrophyData.GetWaitingTime(), 0);
        mEndTime = mTrophyData.RewardTime + waitingTime;
        mWaitingTime = Singleton<TimeManager>.Instance.GetCurrentTime() - mTrophyData.RewardTime;

        m_iAccCnt = mTrophyData.CountAccumulate();

        // Taking elapsed time modulo the interval gives how far the current cycle has run. For
        // example, with a 120-minute interval and 250 minutes since RewardTime, 15,000,000 ms mod
        // 7,200,000 ms is 600,000 ms. That is 10 minutes into the cycle, so re becomes 110
        // minutes.
        long miliTimes = (long)(mWaitingTime.TotalMilliseconds % waitingTime.TotalMilliseconds);
        // Whole seconds only; the integer division drops the milliseconds remainder.
        TimeSpan timePassLastReward = new TimeSpan(0, 0, 0, (int)miliTimes / 1000);

        TimeSpan re = waitingTime- timePassLastReward;

        if (mTrophyData.mTrophyInfo.trophyCount > 0)
        {
            // Once the accumulated count reaches MaxAccumulate, the text switches to the localized
            // completion string and the gauge shows full.
            if(m_iAccCnt >= mXmldata.MaxAccumulate)
            {
                mRemainTime = Singleton<LocalizedMgr>.Instance.GetLocalText("strkey_Complete");
                mRate = 1.0f;
            }
            else
            {
                // Days are folded into the hour field so intervals over a day still read
                // correctly; 110 minutes shows "01:50:00" and 30 hours "30:00:00".
                mRemainTime = string.Format("{0:00}:{1:00}:{2:00}", re.Hours + re.Days * 24, re.Minutes, re.Seconds);
                
                float mTrophyTime = mTrophyData.GetWaitingTime() * 60;
                // The *100 and *0.01 cancel, leaving 1 minus remaining over total. For 6600 s
                // remaining of a 7200 s interval, the rate is 1 - 0.9167, about 0.083, so the
                // gauge fills as time passes.
                mRate = 1.0f - ((float)re.TotalSeconds * 100f / mTrophyTime)* 0.01f;
            }
        }
        else
        {
            // An unowned trophy shows the full interval as hh:mm:00 with no fill; 90 minutes gives
            // "01:30:00".
            mRate = -1.0f;
            mRemainTime = string.Format("{0:00}:{1:00}:{2:00}", mTrophyData.GetWaitingTime()/60, mTrophyData.GetWaitingTime()%60, 0);
        }

    }

    public override void Draw(Material mat)
    {
        if (mTrophyData == null) return;
        if (mXmldata == null) return;

        // The light and colored background appear only while rewards are waiting to be claimed;
        // otherwise the grey background is drawn.
        if (m_iAccCnt > 0)
            TextureMgr.Instance.DrawInfo(mLight, mRect.x + mRect.width * 0.5f, mRect.y + 26.0f * SCALE, TextureMgr.AlignOPT.CENTER_TOP);

        if (m_iAccCnt > 0)
            TextureMgr.Instance.DrawInfo(mBG_on, mRect.x + mRect.width * 0.5f, mRect.yMax - 20.0f * SCALE, TextureMgr.AlignOPT.CENTER_BOT);
        else
            TextureMgr.Instance.DrawInfo(mBG_off, mRect.x + mRect.width * 0.5f, mRect.yMax - 20.0f * SCALE, TextureMgr.AlignOPT.CENTER_BOT);

        // The trophy image is drawn only for a positive trophy ID, in color when owned and
        // grayscale when not.
        if(mTrophyData.mTrophyInfo.trophyId > 0)
        {
            TexInfo trophyTexInfo = (mTrophyData.mTrophyInfo.trophyCount > 0) ? mTrophy : mTrophy_b;
            TextureMgr.Instance.DrawInfo(trophyTexInfo, mRect.x + mRect.width * 0.5f, mRect.y + 321.0f * SCALE, TextureMgr.AlignOPT.CENTER_BOT);
        }

        TextureMgr.Instance.DrawFont("font20", mRect.x + 131 * SCALE, mRect.y + 368f * SCALE, mTrophyName, gs.gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true);

        // Gauge origin in unscaled units; with the big background the y becomes 261 - 36 = 225.
        float x = 8.0f;
        float y = 261.0f;

        if (mBigBG) y -= 36f;

        // The accumulate panel formats the count against MaxAccumulate through a localized
        // template. Its reward label is the per-cycle count times the accumulated count, so 50 per
        // cycle with 3 waiting shows "x150".
        if(m_iAccCnt > 0)
        {
            TextureMgr.Instance.DrawInfo(mAccuBack, new Vector2(mRect.x + ValueTester.GetValue(10, 187) * SCALE, mRect.y + ValueTester.GetValue(11, 280) * SCALE),
                Vector2.one, Color.white, TextureMgr.AlignOPT.CENTER_MID);

            TextureMgr.Instance.DrawFont("font20", mRect.x + ValueTester.GetValue(18, 157) * SCALE, mRect.y + ValueTester.GetValue(19, 250) * SCALE, string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("Trophy_Accrue_Count"), m_iAccCnt, mXmldata.MaxAccumulate), Color.black, TextureMgr.AlignOPT.CENTER_MID, 2, 0.76f, true, -1, true);
            TextureMgr.Instance.DrawFont("font20", mRect.x + ValueTester.GetValue(12, 133) * SCALE, mRect.y + ValueTester.GetValue(13, 272) * SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("Trophy_Accrue_Title"), gs.gsColor.Lemon, TextureMgr.AlignOPT.LEFT_MID, 2, 0.76f, true, -1, true);

            TextureMgr.Instance.DrawInfo(mIconImg, new Vector2(mRect.x + ValueTester.GetValue(14, 146) * SCALE, mRect.y + ValueTester.GetValue(15, 305) * SCALE),
                Vector2.one * 0.4f, Color.white, TextureMgr.AlignOPT.CENTER_MID);
            
            TextureMgr.Instance.DrawFont("font20OutLine", mRect.x + ValueTester.GetValue(16, 166) * SCALE, mRect.y + ValueTester.GetValue(17, 306) * SCALE, "x" + (mXmldata.rewardCount1 * m_iAccCnt).ToString(), new Color(0.0f, 1.0f, 1.0f, 1.0f), TextureMgr.AlignOPT.LEFT_MID, 2, 1f, true, -1, true);
        }

        // The gauge and the per-cycle reward show for unlimited trophies, or for limited ones
        // whose IsRewardAvailable span is still positive.
        if (!mTrophyData.IsLimited() || mTrophyData.IsRewardAvailable().TotalMilliseconds > 0)
        {
            DrawGauge(mRate, mGaugeBG, mGauge, x, y);
            TextureMgr.Instance.DrawFont("font20", mRect.x + (x + 63.0f) * SCALE, mRect.y + (y + 20.0f) * SCALE, mRemainTime, Color.black, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true);
            TextureMgr.Instance.DrawInfo(mIconImg, new Vector2(mRect.x + 71f * SCALE, mRect.y + 289f * SCALE), new Vector2(0.65f, 0.65f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
            TextureMgr.Instance.DrawFont("font20OutLine", mRect.x + 113f * SCALE, mRect.y + 312f * SCALE, "x" + mXmldata.rewardCount1.ToString(), new Color(0.0f, 1.0f, 1.0f, 1.0f), TextureMgr.AlignOPT.RIGHT_MID, 2, 1f, true, -1, true);
        }
        
        // The owned-count badge appears only for trophy type value 0 with at least one owned.
        if (mTrophyData.mTrophyInfo.trophyCount > 0 && (int)mXmldata.trophyType == 0)
        {
              TextureMgr.Instance.DrawInfo(mBadgeImg, mRect.x + 214f * SCALE, mRect.y + 191f * SCALE, TextureMgr.AlignOPT.CENTER_MID);
            TextureMgr.Instance.DrawFont("font30", mRect.x + 213f * SCALE, mRect.y + 188f * SCALE, mTrophyData.mTrophyInfo.trophyCount.ToString(), new Color32(57, 35, 21, 255), TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true);
        }

        base.Draw(mat);
    }
    
    /// <summary>
    /// Draws the gauge background at the origin, then a fill cropped to the rate fraction of the
    /// gauge texture's width, 11 units to the right. With a 200-texel-wide texture and a rate of
    /// 0.25, the fill covers 50 texels and is drawn 50*SCALE wide.
    /// </summary>
    private void DrawGauge(float rate, TexInfo texBg, TexInfo tex, float x, float y)
    {
        TextureMgr.Instance.DrawInfo(texBg, mRect.x + x * SCALE, mRect.y + y * SCALE, TextureMgr.AlignOPT.LEFT_TOP);
        if (tex != null && rate > 0f)//rate를 -1 로 설정해서 0일때 그라데이션 막기위함
        {//Min max 설정하는거 버그있어서 착각할 수 있으니 주의바람


            TextureMgr.Instance.DrawSubImage(tex,
            0f, 0f, //텍스쳐의 왼쪽 끝, 윗쪽끝 길이
            0.0f, tex.Height, //attribute min UV x, min UV y (왼쪽 끝, 아래끝) 여기서 최솟값을 지정해줌. width(긴 길이)가 곱해진다.
            tex.Width * rate, tex.Height, //width, height. 주의: Max UV. max UV = attribute +width +height
                                          // 출력되는 사각형의 크기 가로:  max u(rate) - attribute x(0.0f), 세로: max UV Y - attribute y
            tex.Width * rate, 0.0f, //최고 길이 width + attribute width 로 계산됨. (*주의) 이게 오른쪽 상단 부위임.
            
            //여기까지 왼쪽 상단

            //위치
            mRect.x + (x + 11f) * SCALE, mRect.y + y * SCALE,
            mRect.x + (x + 11f) * SCALE, mRect.y + y * SCALE + tex.Height * SCALE,
            mRect.x + (x + 11f) * SCALE + tex.Width * SCALE * rate, mRect.y + y * SCALE + tex.Height * SCALE,
            mRect.x + (x + 11f) * SCALE + tex.Width * SCALE * rate, mRect.y + y * SCALE,
            Color.white);
        }
    }

    /// <summary>
    /// "buy" and "renew" open the purchase popup on the canvas with the renewal flag false or true;
    /// any other event destroys this card.
    /// </summary>
    protected override void RunEvent(GuiControl sender, string args)
    {
        if (args == "buy")
        {
            new UI_InappTrophyBuyPopup(GuiManager.Instance.Canvas, Singleton<TrophyMgr>.Instance.GetData(mTrophyData.mTrophyInfo.trophyId), false);
        }
        else if(args == "renew")
        {
            new UI_InappTrophyBuyPopup(GuiManager.Instance.Canvas, Singleton<TrophyMgr>.Instance.GetData(mTrophyData.mTrophyInfo.trophyId), true);
        }
        else
        {
            Destroy();
        }
    }

    /// <summary>
    /// A touch always reaches the base handler and reports itself as handled.
    /// </summary>
    public override bool onTouchUp_1(Vector2 position)
    {
        if (m_iAccCnt > 0)
        {
            // This repeats the gauge-visibility check in Draw, so a touch sends the reward request
            // only while the gauge is showing. Otherwise, or with nothing accumulated, it opens
            // the trophy detail popup.
            if (!mTrophyData.IsLimited() || mTrophyData.IsRewardAvailable().TotalMilliseconds > 0)
            {
                // 보상을 받아보자!
                Singleton<CNetwork>.Instance.GAME_REQ_TROPHY_REWARD(mTrophyData.mTrophyInfo.trophyId);

                Debug.Log("Complete");
            }
            else
                new UI_TrophyPopup(GuiManager.Instance.Canvas, mTrophyData);
        }
        else
            new UI_TrophyPopup(GuiManager.Instance.Canvas, mTrophyData);

        base.onTouchUp_1(position);
        return true;
    }
}
