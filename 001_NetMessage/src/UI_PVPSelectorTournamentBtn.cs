/*
 * Tournament button placed in the PVP selector. Update derives the date and grade flags from
 * PVPTournamentMgr before calling base.Update. DrawText shows a countdown to the close time,
 * DrawLockText explains the lock, and ClickAction selects the first PVP_TOURNAMENT division and
 * requests the schedule. The date flag passes when either CheckOpenTournament or
 * CheckOpenTournamentforBase is true, while the grade flag needs CheckOpenTournament, so a
 * tournament open only by the base check shows the Notice08 grade text.
 */
using UnityEngine;
using System;

using gs;
using NetMessage;

public class UI_PVPSelectorTournamentBtn : UI_MainGameModeBtnBase
{
    TexInfo m_imgTimeBG = TaiManager.Instance.GetInfo("gamemode_s_time_bar");
    TexInfo m_imgPVPTourBntTimeBG = TaiManager.Instance.GetInfo("gamemode_s_time_bar");

    /// <summary>
    /// Event image drawn over the button when there is no buff timer or the mode condition fails.
    /// </summary>
    TexInfo m_imgEvent = TaiManager.Instance.GetInfo("ios_tournament_event");

    public UI_PVPSelectorTournamentBtn(GuiControl parent, float marginx, float marginy, TextureMgr.AlignOPT alignOpt = TextureMgr.AlignOPT.LEFT_TOP)
        : base(parent, "gamemode_s_tournament_off", "gamemode_s_tournament_on", "gamemode_text_tournament", alignOpt, marginx, marginy, GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_PVPTOURNAMENT)
    {
        // Turns off the base class's use-info setting for this button.
        SetUseInfo(false);
    }

    public override void Update(int timeElapsed)
    {
        if (Singleton<PVPTournamentMgr>.Instance.CurrentTournament != null)
        {
            // Without a current tournament the date flag is always false.
            if (Singleton<PVPTournamentMgr>.Instance.CheckOpenTournament() || Singleton<PVPTournamentMgr>.Instance.CheckOpenTournamentforBase())
            {
                m_bOkDateCondition = true;
            }
            else
            {
                m_bOkDateCondition = false;
            }
        }
        else
        {
            m_bOkDateCondition = false;
        }

        // The grade flag ignores the base tournament check.
        m_bOkGradeCondition = Singleton<PVPTournamentMgr>.Instance.CheckOpenTournament();

        // Called after both flags are set, so base.Update sees this frame's values.
        base.Update(timeElapsed);
    }   

    public override void Draw(Material mat)
    {
        base.Draw(mat);

        // Drawn after base.Draw so it sits above the button.
        if (m_buffTimer == null || ModeConditionOK == false)
        {
            TextureMgr.Instance.DrawInfo(this.m_imgEvent, mRect.center.x + ValueTester.GetValue(41/*Index*/, -134) * GuiControl.SCALE, mRect.center.y + ValueTester.GetValue(42/*Index*/, -53) * GuiControl.SCALE, TextureMgr.AlignOPT.CENTER_MID);
        }
    }

    public override void DrawEventBuffText()
    {
        base.DrawEventBuffText();
    }

    public override void DrawText()
    {
        base.DrawText();

        float scale = TextureMgr.Instance.SCALE;

        if (Singleton<PVPTournamentMgr>.Instance.CurrentTournament != null && m_bOkDateCondition == true)
        {
            // The time remaining until the current tournament closes.
            TimeSpan CloseTime = Singleton<PVPTournamentMgr>.Instance.CurrentTournament.m_CloseTourTime - TimeManager.Instance.GetCurrentTime();
            // The hours come from TotalHours, so whole days add to them; e.g. 1 day 2 h 5 min 9 s
            // shows as 26:05:09.
            string strMinSec = string.Format("{0:00}:{1:00}:{2:00}", (int)CloseTime.TotalHours, CloseTime.Minutes, CloseTime.Seconds);
            // The time bar is drawn at the rect's top-left, under the countdown text.
            TextureMgr.Instance.DrawInfo(this.m_imgPVPTourBntTimeBG, mRect.position, TextureMgr.AlignOPT.LEFT_TOP);
            TextureMgr.Instance.DrawFont("font20", mRect.xMax + (-53 * scale), mRect.yMax + (-16 * scale),
                      strMinSec, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.87f);
        }
    }

    public override void DrawLockText()
    {
        // CurrentTournament is only dereferenced when a current tournament exists.
        TimeSpan time = Singleton<PVPTournamentMgr>.Instance.CurrentTournament != null ? Singleton<PVPTournamentMgr>.Instance.CurrentTournament.m_NextOpenTime - TimeManager.Instance.GetCurrentTime() : TimeSpan.Zero;
        string strMinSec = string.Format("{0:00}:{1:00}:{2:00}", (int)time.TotalHours, time.Minutes, time.Seconds);

        // Checks run in order: a date lock first, then a grade lock, and the base text only when
        // neither applies.
        if (m_bOkDateCondition == false)
        {
            TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.yMax + (-40 * GuiControl.SCALE),
                     LocalizedMgr.Instance.GetLocalText("Match_Tournament_End", true),
                      Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f);
        }
        else if (m_bOkGradeCondition == false)
        {
            // The minimum grade shown comes from BaseTournament, not CurrentTournament.
            VersusGrade sGrade = Singleton<PVPStreakInfoManager>.Instance.GetGradeIndex(Singleton<PVPTournamentMgr>.Instance.BaseTournament.MinGrade);
            TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.yMax + (-40 * GuiControl.SCALE),
                     string.Format(LocalizedMgr.Instance.GetLocalText("Tournament_Mode_Notice08", true), sGrade.GradeName_Origin),
                      Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f);
        }
        else
        {
            // With both flags true, the base class draws its own lock text.
            base.DrawLockText();
        }
    }

    public override void ClickAction()
    {
        // The gate comes before the base call at the end, so base.ClickAction does not run when
        // the mode condition fails.
        if (false == ModeConditionOK)
            return;

        // The same open test as the date flag in Update.
        if (Singleton<PVPTournamentMgr>.Instance.CurrentTournament != null && (Singleton<PVPTournamentMgr>.Instance.CheckOpenTournament() || Singleton<PVPTournamentMgr>.Instance.CheckOpenTournamentforBase()))
        {
            Singleton<GameModeInfoManager>.Instance.ClickMode(GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_PVPTOURNAMENT);
       

            // Without a PVP_TOURNAMENT division, no lobby fields are written and no schedule
            // request is sent.
            Division div = DivisionManager.Instance.GetFirstDivision(gs.Tournament.MAINMODE_TYPE.PVP_TOURNAMENT);
            if (div != null)
            {
                LobbyActionMgr.Instance.DivisionID = div.ID;
                LobbyActionMgr.Instance.mModeType = gs.Tournament.MAINMODE_TYPE.PVP_TOURNAMENT;
                // Records the value 8 as the last played mode before saving.
                LobbyActionMgr.Instance.mLastPlayGameMode = 8;
                LobbyActionMgr.Instance.SaveSelectData();

                CNetwork.Instance.GAME_REQ_PVPTOURNAMENT_SCHEDULE();
            }
        }

        // The base click handling runs last here, after any lobby selection above.
        base.ClickAction();

    }
}
