/*
 * Previous/next month button for the hall-of-fame panel, with months held as YYYYMM integers.
 * Update hides the button when one more step would leave the range from the type's start month to
 * the current month. ClickAction steps one month, clamps the result into that range and asks the
 * server for that month's member list.
 */
using UnityEngine;

public class UI_HallOfFameSearchButton : Gui2ImgBtn
{
    private bool mLeftButton;
    private eActiveType m_eActiveType;
    /// <summary>
    /// The constructor replaces this starting value with the start month for the active type.
    /// </summary>
    private int mHallOfFameRecordStartTime = 201602;

    public UI_HallOfFameSearchButton(GuiControl parent, 
                                    TextureMgr.AlignOPT alignOpt, 
                                    float marginx, float marginy, 
                                    string aImageNormal, string aImageClicked, 
                                    bool aLeftButton, eActiveType aActiveType)
        : base(parent, aImageNormal, aImageClicked, alignOpt, marginx, marginy, ConstEHeader.EHTYPE.E_UI_MSGBOX, 1f)
    {
        mLeftButton = aLeftButton;
        m_eActiveType = aActiveType;
        mHallOfFameRecordStartTime = Singleton<HallOfFameManager>.Instance.GetHallOfFameStartTime(m_eActiveType);
    }

    public override void Update(int timeElapsed)
    {
        // The left button hides once the selected month is at or before the start month; the right
        // button hides once it is at or after the current month.
        if (mHallOfFameRecordStartTime >= Singleton<HallOfFameManager>.Instance.m_nSelectedRecordMonth && mLeftButton)
        {
            Hide();
        }
        else if (Singleton<HallOfFameManager>.Instance.m_nNowRecordMonth <= Singleton<HallOfFameManager>.Instance.m_nSelectedRecordMonth && !mLeftButton)
        {
            Hide();
        }
        else
        {
            Show();
        }
        
        base.Update(timeElapsed);
    }
    public override void ClickAction()
    {
        int lTime = Singleton<HallOfFameManager>.Instance.m_nSelectedRecordMonth;
   



        if (mLeftButton)
        {
            // Stepping back from January wraps to December of the previous year: 201601 becomes
            // 201600, which ends in 00, so +12 and -100 give 201512.
            lTime--;
            if (lTime % 100 == 0)
            {
                lTime += 12;
                lTime -= 100;
            }
        }
        else
        {
            // Stepping forward from December wraps to January: 201512 becomes 201513, which ends
            // in 13, so -12 and +100 give 201601.
            lTime++;
            if (lTime % 100 == 13)
            {
                lTime -= 12;
                lTime += 100;
            }
        }

        // The result is clamped between the start month and the current month before the request;
        // the selected month itself is not changed here.
        if (lTime < Singleton<HallOfFameManager>.Instance.GetHallOfFameStartTime(m_eActiveType))
        {
            lTime = mHallOfFameRecordStartTime;
        }
        else if(lTime > Singleton<HallOfFameManager>.Instance.m_nNowRecordMonth)
        {
            lTime = Singleton<HallOfFameManager>.Instance.m_nNowRecordMonth;
        }
        Singleton<CNetwork>.Instance.GAME_REQ_HOLE_OF_RECORD_MEMBER_LIST(lTime);
        base.ClickAction();
    }

}
