/*
 * Draws the lobby heart counter: a background, an icon, and the current heart count against the
 * grade limit from DrinkManager. While a charge is pending, it also shows a countdown box, which
 * switches to an event skin while the heart event banner's date condition holds. The constructor
 * sets MoneyActionMgr.BottomMenuOpen to true and onDestroy sets it back to false, so the flag
 * follows this control's lifetime. Tapping the control opens the in-app store on the drink
 * category. Update counts mViewAlpha down from 5000 ms to 0 and resets it to 5000 when
 * DrinkManager raises mDrawTime, clearing that flag as it does so.
 */
using UnityEngine;
using System;

public class UI_MainLobbyDrink : GuiControl
{
    private TexInfo m_imgBG = TaiManager.Instance.GetInfo("ios_lobby_new_heart_back");
    private TexInfo _texDrink = TaiManager.Instance.GetInfo("ios_img_main_drink");
	private TexInfo _texTimeBG = TaiManager.Instance.GetInfo("ios_img_main_drink_timebg");    
    private TexInfo _texDrinkEvent = TaiManager.Instance.GetInfo("ios_img_main_drink_timebg_event");
    private EventBannerData _pEventBannerData;
    private float fOffsety;
    private float mViewAlpha = 5000;

    public UI_MainLobbyDrink(GuiControl parent)
    {
        OriginalInfo rt = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.LEFT_BOT, 90f, 3f, m_imgBG.Width, m_imgBG.Height);
        Init(parent, rt);
        
        new GuiOneShotAni(this, "TinyAni/cash+_S", new Vector2(mRect.x + 118f * GuiControl.SCALE, mRect.y + mRect.height / 2f)); 

        Singleton<MoneyActionMgr>.Instance.BottomMenuOpen = true;

        int level =Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level;
        // The banner data is looked up once, with the level the player has at construction time.
        _pEventBannerData = Singleton<EventBannerManager>.Instance.GetEventBannerData(eEVENT_BANNER.eEVENT_BANNER_HEART, level);
    }

    public override void Draw(Material mat)
    {
        float scale = TextureMgr.Instance.SCALE;
        TextureMgr.Instance.DrawInfo(m_imgBG, mRect.x, mRect.y, TextureMgr.AlignOPT.LEFT_TOP);
        TextureMgr.Instance.DrawInfo(_texDrink, new Vector2(mRect.x - (10f * scale), mRect.y + 2f * scale), new Vector2(1, 1), new Color(1f, 1f, 1f, 1f), TextureMgr.AlignOPT.LEFT_TOP);

        Color color = Color.white;

        DrinkInfo pDrinkInfo = Singleton<DrinkManager>.Instance.GetDrinkInfo(Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.grade);
        int nCurHeart = Singleton<MoneyActionMgr>.Instance.DrawHeart;

        if (pDrinkInfo != null && nCurHeart >= pDrinkInfo.mDrinkLimit)
        {
        	color = new Color(1, 1, 1, 1);
        }

        Rect showHeart;
		showHeart = new Rect();

        // Below the limit, "/limit" is drawn right-aligned at x + 102. The count is then
        // right-aligned against the left edge of that text, so 7 of 10 reads "7/10". At or above
        // the limit, or when there is no DrinkInfo, only the count is drawn.
        if (pDrinkInfo != null && nCurHeart < pDrinkInfo.mDrinkLimit)
        {
            Rect maxrect = TextureMgr.Instance.DrawFont("font30_Main", mRect.x + 102 * scale, mRect.y + (19f - fOffsety) * scale, "/" + pDrinkInfo.mDrinkLimit.ToString(), Color.white, TextureMgr.AlignOPT.RIGHT_MID, 0, 0.9f);                
            showHeart = TextureMgr.Instance.DrawFont("font30_Main", maxrect.x, mRect.y + (19f - fOffsety) * scale, nCurHeart.ToString(), color, TextureMgr.AlignOPT.RIGHT_MID, 0, 0.9f);
        }
        else
        {
            Rect curHeart = TextureMgr.Instance.DrawFont("font30_Main", mRect.x + 102 * scale, mRect.y + (19f - fOffsety) * scale, nCurHeart.ToString(), color, TextureMgr.AlignOPT.RIGHT_MID, 0, 0.9f);
            showHeart = curHeart;
        }

        // The countdown is attempted only while a charge is queued; DrawRemainTime can still skip
        // it.
        if (Singleton<DrinkManager>.Instance.mCurChargeInfoSet.ChargeCount > 0)
        {
            DrawRemainTime(mRect.x + 150f * GuiControl.SCALE, mRect.y + 5 * GuiControl.SCALE, 1, TextureMgr.AlignOPT.LEFT_TOP);    
        }
        
        base.Draw(mat);
    }
    
    private void DrawRemainTime(float x, float y, float alpha, TextureMgr.AlignOPT aAlign)
    {
        float scale = TextureMgr.Instance.SCALE;

        DrinkInfo pDrinkInfo = Singleton<DrinkManager>.Instance.GetDrinkInfo(Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.grade);
        int nCurDrink = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.drink;

        // This check uses the player's drink value, not the DrawHeart count used in Draw.
        if (pDrinkInfo != null && nCurDrink >= pDrinkInfo.mDrinkLimit)
        {
            return;
        }

        // A year of 1900 in mAddedTime is treated as "no charge time set", so nothing is drawn.
        if (Singleton<DrinkManager>.Instance.mAddedTime.Year == 1900)
        {
            return;
        }

        TimeSpan timespan = Singleton<DrinkManager>.Instance.RemainTime();

        // Only minutes and seconds are formatted, so hours are dropped: 1h 05m 30s shows as
        // "05:30".
        string txt = string.Format("{0:00}:{1:00}", timespan.Minutes, timespan.Seconds);

		TexInfo curTimeBG = _texTimeBG;
		float imageOffsetX = 0;
        float imageOffsetY = 0;
		
		// The event skin applies only while the banner's date condition holds for the current
		// time. It shifts the box 1 scaled unit left and 16 up.
		if (_pEventBannerData != null && _pEventBannerData.CheckDateCondition(Singleton<TimeManager>.Instance.GetCurrentTime()))
        {
			curTimeBG = _texDrinkEvent;
            imageOffsetX = -1 * scale;
            imageOffsetY = -16f * scale;
		}

		TextureMgr.Instance.DrawInfo(curTimeBG, new Vector2(x + imageOffsetX, y + imageOffsetY), new Vector2(1, 1), new Color(1f, 1f, 1f, alpha), aAlign);
        // The orange time text sits 11 by 4 scaled units inside the box, with the same alpha as
        // the box.
        TextureMgr.Instance.DrawFont("font20_Main", x + imageOffsetX + 11f * TextureMgr.Instance.SCALE, y + imageOffsetY + 4f * TextureMgr.Instance.SCALE, txt, new Color(1, 0.7f, 0, alpha), aAlign);
	}

    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);

        if (mViewAlpha > 0)
        {
            mViewAlpha -= timeElapsed;

            // The value is clamped at 0 so the countdown never goes negative.
            if (mViewAlpha < 0)
            {
                mViewAlpha = 0;
            }
        }

        if (Singleton<DrinkManager>.Instance.mDrawTime)
        {
            Singleton<DrinkManager>.Instance.mDrawTime = false;
            mViewAlpha = 5000;
        }
    }

    public override bool onTap_1(Vector2 position)
    {
        Singleton<InAppManager>.Instance.InAppOpen(InAppData.eCategory.CATEGORY_DRINK);

        // The store window is opened before the tap is passed on to the base handler.
        return base.onTap_1(position);
    }

    public override void onDestroy()
    {
        Singleton<MoneyActionMgr>.Instance.BottomMenuOpen = false;

        base.onDestroy();
    }

}
