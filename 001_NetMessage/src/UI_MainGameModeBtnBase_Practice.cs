/*
 * Practice (free-round) button: it shows the share of stars earned out of all stars, read once at
 * construction, and opens the free-rounding UGUI screen on click. Update sets m_bOkDateCondition
 * from CheckWRRounding every frame, and DrawLockText adds the mode's sub-active text while that
 * flag is false.
 */
using UnityEngine;
using System;

using gs;
using NetMessage;

public class UI_MainGameModeBtnBase_Practice : UI_MainGameModeBtnBase
{
    /// <summary>
    /// Both star counts are read only in the constructor, so the percentage is not refreshed later.
    /// </summary>
    int mCurTotalStarNum;
    int mTotalStarNum;
    public UI_MainGameModeBtnBase_Practice( GuiControl parent , float marginx, float marginy)
        : base( parent , "gamemode_s_practice_off" , "gamemode_s_practice_on" , "gamemode_text_practice" , TextureMgr.AlignOPT.LEFT_TOP , marginx , marginy , GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_FREEROUND)
    {
        m_strConpetitionTitle = LocalizedMgr.Instance.GetLocalText("SOURCECODE_570", false);

        mCurTotalStarNum = Singleton<FreeRounding>.Instance.GetCurTotalStarCount();
        mTotalStarNum = Singleton<FreeRounding>.Instance.GetTotalStarCount();
    }

    public bool CheckWRRounding()
    {
        // Reads the latest world-rank competition and tests whether the current time lies strictly
        // between its start and end times.
        WorldRankConpetitionInfo pConpetitionInfo = WorldRankManager.Instance.GetLastestConpetition();
        if (pConpetitionInfo != null)
        {
            DateTime curTime = TimeManager.Instance.GetCurrentTime();
            if (pConpetitionInfo.m_StartTime < curTime && pConpetitionInfo.m_EndTime > curTime)
            {
                return false;
            }
        }

        return false;
    }

    public override void Draw( Material mat )
    {
        base.Draw( mat );
    }

    public override void DrawLockText()
    {
        base.DrawLockText();

        // The extra line appears only while the date flag set in Update is false.
        if (m_bOkDateCondition == false)
        {
            TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.yMax + (-56 * GuiControl.SCALE),
                      LocalizedMgr.Instance.GetLocalText(m_pGameModeInfo.m_strSubActive, true),
                      Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.9f);
        }
    }

    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);
        // Assigned after base.Update has run for this frame.
        m_bOkDateCondition = !CheckWRRounding();
    }

    public override void DrawText()
    {
        base.DrawText();

        float scale = TextureMgr.Instance.SCALE;

        // Float division, then scaling by 100 and an int cast that truncates; e.g. 7 of 20 stars
        // gives 35, and 34.9 would show 34.
        int per = (int)(((float)mCurTotalStarNum / (float)mTotalStarNum) * 100.0f);
        // The text is kept in the inherited m_strRank field as well as drawn.
        m_strRank = string.Format("{0}%", per);
        TextureMgr.Instance.DrawFont("font20", mRect.x + 91 * scale, mRect.y + 123 * scale,
            m_strRank, gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID);
    }

    public override void ClickAction()
    {
        base.ClickAction();

        if (false == ModeConditionOK)
            return;

        // While a network status applies to free round, only the popup is shown.
        if (NetworkStatusManager.Instance.IsUsingNetworkStatus(GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_FREEROUND) == true)
        {
            new UI_NetworkStatusPopup(GuiManager.Instance.Canvas, GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_FREEROUND);
        }
        else
        {
            // Opens the free-rounding screen through UIManager rather than sending a network
            // request.
            UIManager.Instance.Push<UI_FreeRounding_UGUI>("FreeRounding/NewFreeRounding", false, false);
        }
    }
}
