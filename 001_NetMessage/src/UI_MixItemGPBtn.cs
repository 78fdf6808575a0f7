/*
 * A mix button that shows a title, a price with a GP or star icon, a struck-out old price on a
 * sale, and an animated event banner. Its price is refreshed on every Update from MixItemMgr's
 * check set for its currency. Selection lives in MixItemMgr.mClickedBtnID, which Draw compares to
 * pick the clicked or normal look. On touch-up it first checks the player's funds and opens the
 * in-app store for the shortfall; otherwise, in the ready state, one tap selects the button and a
 * second tap on the selected button runs its event with mArgs.
 */
using UnityEngine;
using System;
using gs;

public class UI_MixItemGPBtn : GuiControl
{
    TexInfo mImgNormal;
    TexInfo mImgClick;
    TexInfo mImgSelected;
    string mTitle;
    int mPrePrice;
    int mPrice;
    /// <summary>
    /// 1 means GP and 2 means star, judging by the icon and funds checks below.
    /// </summary>
    int mCashType;
    int mBtnID;
    TexInfo mCashIcon;
    TexInfo mSaleBGTex;
    string mArgs;

    /// <summary>
    /// The compose rate-up banner is preferred, with the other compose banner as a fallback; null
    /// when neither is found.
    /// </summary>
    EventBannerData mEventData = null;

    IKAniState mBannerAni;

    public UI_MixItemGPBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, string title,
        int price, int prePrice, int cashtype, int btnID, string args)
    {
        mArgs = args;
        mPrePrice = prePrice;
        mPrice = price;
        mSaleBGTex = TaiManager.Instance.GetInfo("ios_img_enchant_salebg");
        mImgNormal = TaiManager.Instance.GetInfo("ios_btn_enchantstart2_normal");
        mImgClick = TaiManager.Instance.GetInfo("ios_btn_enchantstart2_click");
        mImgSelected = TaiManager.Instance.GetInfo("ios_btn_enchantstart2_start");

        mTitle = title;

        // The control takes the size of the normal image, so that texture must be loaded before
        // Init.
        OriginalInfo oi = TextureMgr.AdjRect(parent, alignOpt, marginx, marginy, mImgNormal.Width, mImgNormal.Height);
        Init(parent, oi);

        mCashType = cashtype;
        mBtnID = btnID;

		mBannerAni = new IKAniState("TinyAni/event_banner_long", true);

        // Banner lookup uses the player level and the cash type as a string for type2.
        mEventData = Singleton<EventBannerManager>.Instance.GetEventBannerDataByType2(eEVENT_BANNER.eEVENT_BANNER_LOCKER_COMPOSE_UP, Singleton<TimeManager>.Instance.GetCurrentTime()
            , (int)Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level, cashtype.ToString());
        if (null == mEventData)
            mEventData = Singleton<EventBannerManager>.Instance.GetEventBannerDataByType2(eEVENT_BANNER.eEVENT_BANNER_LOCKER_COMPOSE_S, Singleton<TimeManager>.Instance.GetCurrentTime()
            , (int)Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level, cashtype.ToString());

        if (1 == cashtype)
        {
            mCashIcon = TaiManager.Instance.GetInfo("ios_img_main_gpmark");
        }
        else if (2 == cashtype)
        {
            mCashIcon = TaiManager.Instance.GetInfo("ios_img_main_cashmark");
        }
    }

    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);

        // Cash type 1 reads the GP cost; any other value reads the star cost.
        if (1 == mCashType)
        {
            mPrice  = Singleton<MixItemMgr>.Instance.mGPCheckSet.mCostValue;
        }
        else
        {
            mPrice = Singleton<MixItemMgr>.Instance.mStarCheckSet.mCostValue;
        }

		mBannerAni.ToNext(timeElapsed);

        // Copying the price over the pre-sale price makes both equal after every update, so the
        // draw methods use the no-sale layout from then on.
        mPrePrice = mPrice;
    }

    public override void Draw(Material mat)
    {
        if (Singleton<MixItemMgr>.Instance.mClickedBtnID == mBtnID)
        {
            DrawClicked();
        }
        else
        {
            DrawNormal();
        }

        if(null != mEventData)
        {
            TimeSpan leftTime = mEventData.m_endTime - Singleton<TimeManager>.Instance.GetCurrentTime();
            // The banner is drawn only while its end time is still ahead of the current time.
            if (leftTime.TotalSeconds > 0)
            {
                mBannerAni.Draw(mRect.center.x, mRect.y);
                if (eEVENT_BANNER.eEVENT_BANNER_LOCKER_COMPOSE_UP == mEventData.m_eType)
                {
                    string notifyText = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1226");
                    string valueText = "  +" + mEventData.m_value.ToString() + "%";


                    // The value is measured first so the notice can shift left by half its width.
                    // The value is then drawn from the notice's right edge, keeping the pair about
                    // centered: a 40-wide value moves the notice 20 left.
                    Rect measureValueRt = TextureMgr.Instance.GetDrawFontRect(
                        "font30", valueText, TextureMgr.AlignOPT.LEFT_MID, 0, 0.8f);

                    Rect notifyTextRt = TextureMgr.Instance.DrawFont("font20",
                        mRect.center.x - measureValueRt.width / 2, mRect.y - 2 * SCALE, notifyText,
                        Color.white, TextureMgr.AlignOPT.CENTER_MID);

                    TextureMgr.Instance.DrawFont(
                        "font30", notifyTextRt.xMax, mRect.y, valueText,
                        gsColor.Orange, TextureMgr.AlignOPT.LEFT_MID, 0, 0.8f);
                }
                else
                {
                    string notifyText = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1253");
                    // The other banner type shows a multiplier instead of a percentage.
                    string valueText = "  x" + mEventData.m_value.ToString();


                    Rect measureValueRt = TextureMgr.Instance.GetDrawFontRect(
                        "font30", valueText, TextureMgr.AlignOPT.LEFT_MID, 0, 0.8f);

                    Rect notifyTextRt = TextureMgr.Instance.DrawFont("font20",
                        mRect.center.x - measureValueRt.width / 2, mRect.y - 2 * SCALE, notifyText,
                        Color.white, TextureMgr.AlignOPT.CENTER_MID);

                    TextureMgr.Instance.DrawFont(
                        "font30", notifyTextRt.xMax, mRect.y, valueText,
                        gsColor.Orange, TextureMgr.AlignOPT.LEFT_MID, 0, 0.8f);
                }
            }
        }
        // The base draw runs last, after the button and banner.
        base.Draw(mat);
    }

    void DrawNormal()
    {
        TextureMgr.Instance.DrawInfo(mImgNormal, mRect.x, mRect.y, TextureMgr.AlignOPT.LEFT_TOP);

        // Without a sale the title sits at 50*scale; on a sale it moves to 26*scale above the
        // struck old price.
        if (mPrice == mPrePrice)
        {
            TextureMgr.Instance.DrawFont("font30", mRect.x + mRect.width * 0.5f, mRect.y + (50 * SCALE),
                mTitle, Color.white, TextureMgr.AlignOPT.CENTER_MID);
        }
        else
        {
            TextureMgr.Instance.DrawFont("font30", mRect.x + mRect.width * 0.5f, mRect.y + (26 * SCALE),
                mTitle, Color.white, TextureMgr.AlignOPT.CENTER_MID);
            TextureMgr.Instance.DrawInfo(mSaleBGTex, mRect.x + mRect.width / 2, mRect.y + (59 * SCALE)
                , TextureMgr.AlignOPT.CENTER_MID);
            Rect priceInfoRect = TextureMgr.Instance.DrawFont("font20", mRect.x + mRect.width / 2, mRect.y + (59 * SCALE)
                , mPrePrice.ToString(), gsColor.TextColor, TextureMgr.AlignOPT.CENTER_MID);
            float margin = 10 * SCALE;
            Rect lineRt = new Rect(mRect.x + mRect.width / 2 - priceInfoRect.width / 2 - margin, mRect.y + (58 * SCALE)
                , priceInfoRect.width + margin * 2, 2 * SCALE);
            TextureMgr.Instance.DrawSolidRect(lineRt, gsColor.Orange);
        }

        // The icon is drawn 37*scale left of the price text's x, at the same height.
        Rect priceRect = TextureMgr.Instance.DrawFont("font30", mRect.x + mRect.width * 0.5f + 15 * SCALE, mRect.y + (98 * SCALE),
               mPrice.ToString(), Color.white, TextureMgr.AlignOPT.CENTER_MID);
        priceRect.x -= 37 * SCALE;
        TextureMgr.Instance.DrawInfo(mCashIcon, new Vector2(priceRect.x, mRect.y + (98 * SCALE))
            , Vector2.one, Color.white, TextureMgr.AlignOPT.LEFT_MID);
    }

    /// <summary>
    /// Same layout as DrawNormal, but with the click image and a fixed localized label in black in
    /// place of the title.
    /// </summary>
    void DrawClicked()
    {
        TextureMgr.Instance.DrawInfo(mImgClick, mRect.x, mRect.y, TextureMgr.AlignOPT.LEFT_TOP);

        if (mPrice == mPrePrice)
        {
            TextureMgr.Instance.DrawFont("font30", mRect.x + mRect.width * 0.5f, mRect.y + (50 * SCALE),
                          Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1204"), Color.black, TextureMgr.AlignOPT.CENTER_MID);
        }
        else
        {
            TextureMgr.Instance.DrawFont("font30", mRect.x + mRect.width * 0.5f, mRect.y + (26 * SCALE),
                          Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1204"), Color.black, TextureMgr.AlignOPT.CENTER_MID);
            TextureMgr.Instance.DrawInfo(mSaleBGTex, mRect.x + mRect.width / 2, mRect.y + (59 * SCALE)
                , TextureMgr.AlignOPT.CENTER_MID);
            Rect priceInfoRect = TextureMgr.Instance.DrawFont("font20", mRect.x + mRect.width / 2, mRect.y + (59 * SCALE)
                , mPrePrice.ToString(), gsColor.TextColor, TextureMgr.AlignOPT.CENTER_MID);
            float margin = 10 * SCALE;
            Rect lineRt = new Rect(mRect.x + mRect.width / 2 - priceInfoRect.width / 2 - margin, mRect.y + (58 * SCALE)
                , priceInfoRect.width + margin * 2, 2 * SCALE);
            TextureMgr.Instance.DrawSolidRect(lineRt, gsColor.Orange);
        }

        Rect priceRect = TextureMgr.Instance.DrawFont("font30", mRect.x + mRect.width * 0.5f + 15 * SCALE, mRect.y + (98 * SCALE),
               mPrice.ToString(), Color.white, TextureMgr.AlignOPT.CENTER_MID);
        priceRect.x -= 37 * SCALE;
        TextureMgr.Instance.DrawInfo(mCashIcon, new Vector2(priceRect.x, mRect.y + (98 * SCALE))
            , Vector2.one, Color.white, TextureMgr.AlignOPT.LEFT_MID);
    }

    public override bool onTouchUp_1(Vector2 position)
    {
        if (mRect.Contains(position))
        {
            // On a shortfall, the store opens for the difference and the touch is consumed without
            // reaching the base: a price of 500 with 300 GP asks for 200.
            if (1 == mCashType && mPrice > Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney)
            {
                Singleton<InAppManager>.Instance.InAppOpen(InAppData.eCategory.eCategory_Mtems, mPrice - Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney, true);
                return true;
            }
            else if (2 == mCashType && mPrice > Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star)
            {
                Singleton<InAppManager>.Instance.InAppOpen(InAppData.eCategory.eCategory_Star, mPrice - Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star, true);
                return true;
            }
            else
            {
                if(Singleton<MixItemMgr>.Instance.IsResultState())
                {
                    // In the result state the tap only returns the mixer to ready and is passed
                    // on, so it neither selects the button nor runs its event.
                    Singleton<MixItemMgr>.Instance.SetToReady();
                    return base.onTouchUp_1(position);
                }

                if (Singleton<MixItemMgr>.Instance.IsReadyState())
                {
                    // A tap on the already selected button runs its event; a tap on any other
                    // button only moves the selection to it.
                    if (Singleton<MixItemMgr>.Instance.mClickedBtnID == this.mBtnID)
                    {
                        this.RunEvent(this, mArgs);
                    }
                    else
                    {
                        Singleton<MixItemMgr>.Instance.mClickedBtnID = this.mBtnID;
                    }
                }
            }
        }

        return base.onTouchUp_1(position);
    }
}
