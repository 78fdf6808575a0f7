/*
 * Builds and runs a daily login-bonus popup centred on the screen. The constructor sizes the popup
 * from its background texture, adds a confirm button and adds one reward view per day. The days
 * come from DailyManager's newcomer or comeback list, chosen by DailyManager's mEventType, which
 * Draw also reads to pick the title. Draw paints the background, the title, a countdown to
 * midnight and labels around the base draw. The back key closes the popup through DailyManager.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using NetMessage;

public class UI_BegginerDailyBase : GuiControl
{
	private TexInfo m_sBackgroundImage;
	private TexInfo m_sTimeBack;
	private TexInfo m_sRewardBackgroundImage;	
	private UI_BegginerDailyConfirmBtn mDailyBtn;

	public UI_BegginerDailyBase(GuiControl parent)
	{	
		float ratio = TextureMgr.Instance.SCALE;
		m_sBackgroundImage = TaiManager.Instance.GetInfo("ios_img_popup_dailybonus_bg");

		m_sTimeBack =  TaiManager.Instance.GetInfo("ios_img_popup_dailybonus_bg"); 
		m_sRewardBackgroundImage = TaiManager.Instance.GetInfo("ios_img_dailybonus_daybg_2");
				
		// Centres the popup in scaled screen units. With Screen.width 1280, ratio 2 and a 600-wide
		// background, x = 1280 / 2 / 2 - 300 = 20.
		OriginalInfo oriRt = TextureMgr.AdjRect(parent.ControlRt, TextureMgr.AlignOPT.LEFT_TOP,
		                                        Screen.width / ratio /2 - m_sBackgroundImage.Width/2,								 
		                                        Screen.height / ratio /2 - m_sBackgroundImage.Height /2, 
			                                   (float)m_sBackgroundImage.Width, (float)m_sBackgroundImage.Height);
		
		Init (parent, oriRt);

		string text = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_883");

		// Text longer than five characters gets the popup_05 button sprites instead of popup_01.
		// The position and font are the same either way.
		if(text.Length > 5)
		{
			mDailyBtn = new UI_BegginerDailyConfirmBtn(this, "ios_btn_popup_05_normal", "ios_btn_popup_05_click", text, "font30", Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 430);
		}
		else
		{
			mDailyBtn = new UI_BegginerDailyConfirmBtn(this, "ios_btn_popup_01_normal", "ios_btn_popup_01_click", text, "font30", Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 430);

		}

		int day = 0;
		List<DailyRewardData>.Enumerator data;

		if(Singleton<DailyManager>.Instance.mEventType == eDAILY_EVENT_TYPE.NEWCOMER)
		{
			data = Singleton<DailyManager>.Instance.BeginnerReward.GetEnumerator();
		}
		else
		{
			data = Singleton<DailyManager>.Instance.CombackReward.GetEnumerator();
		}

		// The loop stops at whichever ends first, the list or MAX_DAILYBONUSDAY entries. Views sit
		// 134 apart starting from x = 48, so day 2 is at 316. Every day except the last in the row
		// is at y 201, and the last one is at y 99.
		while(data.MoveNext() && day < DailyManager.MAX_DAILYBONUSDAY)
		{
			if(day < DailyManager.MAX_DAILYBONUSDAY-1)
			{
				new UI_DailyRewardView(this, TextureMgr.AlignOPT.LEFT_TOP, 48 + (134 * day), 201, data.Current);
			}
			else 
			{
				new UI_DailyRewardView(this, TextureMgr.AlignOPT.LEFT_TOP, 48 + (134 * day), 99, data.Current);
			}
			day++;


		}
	}
	
	public override void Draw (Material mat)
	{
		TextureMgr.Instance.DrawInfo(m_sBackgroundImage, 
		                          new Vector2(mRect.x, mRect.y), TextureMgr.AlignOPT.LEFT_TOP);


		if(Singleton<DailyManager>.Instance.mEventType == eDAILY_EVENT_TYPE.NEWCOMER)
		{
			TextureMgr.Instance.DrawFont("font30", mRect.x + mRect.width/2, mRect.y + 35f * SCALE, 
            			Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1688"), Color.white, 
           			    TextureMgr.AlignOPT.CENTER_TOP, 0, 1f, true, -1, true, false, eLANGUAGE_CODE.DF_LANGUAGE_CODE);                
		}
		else
		{
			TextureMgr.Instance.DrawFont("font30", mRect.x + mRect.width/2, mRect.y + 35f * SCALE, 
            			Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1689"), Color.white, 
           			    TextureMgr.AlignOPT.CENTER_TOP, 0, 1f, true, -1, true, false, eLANGUAGE_CODE.DF_LANGUAGE_CODE);    
		}
		
		TextureMgr.Instance.DrawInfo(m_sRewardBackgroundImage, mRect.x + 27 * SCALE,
		                          mRect.y + 77 * SCALE, Vector2.one, Color.white, TextureMgr.AlignOPT.LEFT_TOP);

		// Computes the time left until midnight on TimeManager's clock: at 15:20:30 this is
		// 08:39:30. At exactly midnight the span is a full day, whose Hours part is 0, so it shows
		// 00:00:00.
		TimeSpan temp = new TimeSpan(24, 0, 0) - Singleton<TimeManager>.Instance.GetCurrentTime().TimeOfDay;
		string strText = string.Format("{0:00}:{1:00}:{2:00}", temp.Hours, temp.Minutes, temp.Seconds);
             
        TextureMgr.Instance.DrawFont("font20", mRect.center.x + ValueTester.GetValue(2, -123) * SCALE, mRect.center.y + ValueTester.GetValue(0,-118) * SCALE,
                                                        strText, Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 1f, true, -1, true, false, eLANGUAGE_CODE.DF_LANGUAGE_CODE);

        TextureMgr.Instance.DrawFont("font20", mRect.center.x + ValueTester.GetValue(2, -123) * SCALE, mRect.center.y + ValueTester.GetValue(1,-148) * SCALE,
				Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1690"), gs.gsColor.Orange, TextureMgr.AlignOPT.CENTER_TOP, 0, 1f, true, -1, true, false, eLANGUAGE_CODE.DF_LANGUAGE_CODE);

        // Calls made before this one draw beneath whatever the base class draws, and the label
        // after it draws on top.
        base.Draw(mat);

        TextureMgr.Instance.DrawFont("font20", mRect.x + mRect.width/2 + (19 * SCALE), mRect.y + ValueTester.GetValue(3, 389) * SCALE, 
			Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1691"), 
		                         Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, eLANGUAGE_CODE.DF_LANGUAGE_CODE);

	}
	
	public override bool OnKeyEvent(KeyEvent e)
	{
		// Releasing the back key or gamepad button 0 closes the popup via
		// DailyManager.Destroy(true). Returning true marks the key as handled, and false passes
		// other keys on.
		if (e.keyType == KeyEventType.BackKey_Up || e.keyType == KeyEventType.GamepadButton0_Up)
		{
			Singleton<DailyManager>.Instance.Destroy(true);
			return true;
		}

		return false;
	}

}
