/*
 * Shows a main-menu login-bonus icon that, when the bonus has a time limit, draws a countdown, and
 * that opens the bonus screen on tap. The constructor looks up the BonusInfo for the comeback or
 * first-time category and group index, then picks the icon by its hour count. It stores the end
 * time as the given timestamp plus those hours, and Draw subtracts TimeManager's current time from
 * it every frame.
 */
using UnityEngine;
using NetMessage;
using System;

public class UI_MainMenuDaily : GuiControl
{
    private TexInfo mLeftupBox;
    private TexInfo mBalloon;
    private TextureMgr.AlignOPT mAlignOpt;

    private NetMessage.DBTIMESTAMP mDateTime;
    private BonusInfo mBonusInfo;

    private DateTime mEndTime;

    private Vector2 vScale;

    public UI_MainMenuDaily(bool aCombackUser, int aGroupIndex, NetMessage.DBTIMESTAMP aDateTime, GuiControl parent, 
                            TextureMgr.AlignOPT aAlignOPT, float marginX, float marginY, float aScale = 1f)
    {   
        mAlignOpt = aAlignOPT;
        mDateTime = aDateTime;

        mLeftupBox = TaiManager.Instance.GetInfo("ios_img_WelcomeLoginBonus_icon");

        // The control's size comes from the plain icon scaled by aScale and is not changed if the
        // timed icon is picked below.
        OriginalInfo oriRt = TextureMgr.AdjRect(parent.ControlRt, mAlignOpt, marginX, marginY, 
                                                mLeftupBox.Width * aScale, mLeftupBox.Height * aScale);       

        Init(parent, oriRt);

        vScale = new Vector2(aScale, aScale);

        if(aCombackUser == true)
        {        
            // List.Find returns null when no entry matches both the category and the group index.
            // In that case the default icon stays and mEndTime keeps its default value.
            mBonusInfo = Singleton<PlayBonusManager>.Instance.m_ListBonusInfo.Find( rx => {
                                                                                       return rx.m_strCategory.Equals("ComebackBonus") 
                                                                                            && rx.m_nGroupIndex == aGroupIndex;
                                                                                       } );
        }

        else
        {
            mBonusInfo = Singleton<PlayBonusManager>.Instance.m_ListBonusInfo.Find( rx => { return rx.m_strCategory.Equals("FirstBonus") 
                                                                                        && rx.m_nGroupIndex == aGroupIndex; 
                                                                                        } );
        }

		if(mBonusInfo != null)
		{
			if(mBonusInfo.m_nGetAbleHourCount <= 0)
			{
                mLeftupBox = TaiManager.Instance.GetInfo("ios_img_WelcomeLoginBonus_icon");
			}
			else
			{
                mLeftupBox = TaiManager.Instance.GetInfo("ios_img_WelcomeLoginBonus_time_icon");
			}

            mEndTime = CalculateEndTime(mDateTime, mBonusInfo.m_nGetAbleHourCount);
		}
    }

    /// <summary>
    /// Rebuilds the timestamp as a DateTime, which throws ArgumentOutOfRangeException on an
    /// impossible field such as month 0. It then adds hours with day rollover, e.g. 22:00 plus 5
    /// gives 03:00 the next day.
    /// </summary>
    public DateTime CalculateEndTime(NetMessage.DBTIMESTAMP aDateTime, int aAddingHour)
    {
        DateTime temp = new DateTime(aDateTime.year, aDateTime.month, aDateTime.day, 
                                     aDateTime.hour, aDateTime.minute, aDateTime.second);

        temp = temp.AddHours(aAddingHour);

        return temp;
    }

    public override void Draw (Material mat)
    {
        TextureMgr.Instance.DrawInfo(mLeftupBox, new Vector2(mRect.x, mRect.y), vScale, Color.white, mAlignOpt);

        TimeSpan temp = mEndTime - Singleton<TimeManager>.Instance.GetCurrentTime();
        // Casting TotalHours to int keeps whole days in the hour field, so 30 h 5 min left shows
        // 30:05:00. Past the end the span is negative: 5 seconds late gives 00:00:-05.
        string strText = string.Format("{0:00}:{1:00}:{2:00}", (int)temp.TotalHours, temp.Minutes, temp.Seconds);

		if(mBonusInfo != null)
		{
			if(mBonusInfo.m_nGetAbleHourCount > 0)
			{
                TextureMgr.Instance.DrawFont("font20_Main", mRect.center.x + -3.0f * SCALE * vScale.x, mRect.center.y + 43.0f * SCALE * vScale.y,
                                             strText, gs.gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 0, 0.88f * vScale.x, true, -1, true, false, 
                                             eLANGUAGE_CODE.DF_LANGUAGE_CODE);
			}
		}

        base.Draw(mat);

    }

    public override bool onTouchUp_1(Vector2 position)
    {   
        // Opens the bonus screen only when PlayBonusManager holds no stored screen, so repeat taps
        // don't push a second one.
        if(Singleton<PlayBonusManager>.Instance.m_CurrentNewComerPlayBonusUI == null)
        {
            Singleton<PlayBonusManager>.Instance.m_CurrentNewComerPlayBonusUI = 
                UIManager.Instance.Push<NewComerPlayBonus>("LoginBonus/NewComerLoginBonus", false, false);
        }

        return base.onTouchUp_1(position);
    }
}
