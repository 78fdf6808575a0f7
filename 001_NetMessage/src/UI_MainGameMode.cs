/*
 * Builds the main-menu game-mode buttons for the tour, world-ranking, 1-on-1 PVP and gamble modes,
 * plus a normal-mode panel that slides in and hosts a scroll of normal modes. Each button passes
 * its off, on and title image names and its mode enum to UI_MainGameModeBtnBase, then fills in the
 * inherited rank string and the level, grade and date condition flags from the matching singleton
 * manager. Update refreshes the flags every frame; DrawAdded, DrawText and DrawLockText read them
 * to pick overlays and notices. ClickAction checks ModeConditionOK and the network-status popup,
 * then stores the chosen division in LobbyActionMgr and sends the mode's network request.
 */
using gs;
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tour-mode button. Its open state depends on TourManager's trial for the player's current grade
/// and on the trial start and end times.
/// </summary>
public class UI_MainGameModeBtnBase_Tour : UI_MainGameModeBtnBase
{
    /// <summary>
    /// The trial for the current grade, or the VIP-grade trial when the current grade has none. It
    /// stays null only when both lookups fail.
    /// </summary>
    public TourTrial m_kTrial;

    /// <summary>
    /// Field initializers run before the base constructor, so the reward banner texture is looked
    /// up once for each button instance.
    /// </summary>
    private TexInfo RewardBG = TaiManager.Instance.GetInfo("gamemode_reward");

    public UI_MainGameModeBtnBase_Tour(GuiControl parent, float marginx, float marginy)
        : base(
            parent, 
            "gamemode_s_cpga_off", 
            "gamemode_s_cpga_on", 
            "gamemode_text_cpga", 
            TextureMgr.AlignOPT.LEFT_TOP, 
            marginx, 
            marginy, 
            GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_TOUR
            )
    {
        m_strConpetitionTitle = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_108");
        // Looks up the trial by the grade TourManager holds as current. A null result means this
        // grade has no tour.
        m_kTrial = Singleton<TourManager>.Instance.GetTrial(Singleton<TourManager>.Instance.m_eCurGrade);
        if (null == m_kTrial)
        {
            // Falls back to the VIP trial so the button still has rank data to show. Clearing the
            // level flag makes DrawLockText show the level notice, or the combined notice when the
            // grade flag is also false.
            m_kTrial = Singleton<TourManager>.Instance.GetTrial(
                NetMessage.eCHAR_GRADE.CHAR_GRADE_VIP);
            m_bOkLevelCondition = false;
        }
        
        // With no trial, no personal rank, or zero TP, the rank slot shows "-" instead of a
        // number.
        if (null == m_kTrial || null == m_kTrial.m_kMyRank
                || 0 == m_kTrial.m_kMyRank.m_iTP)
        {
            m_strRank = "-";
        }

        // This branch only runs when the check above did not set "-". In that case m_kTrial and
        // m_kTrial.m_kMyRank are both non-null, so reading m_iRank cannot fail here.
        if (string.IsNullOrEmpty(m_strRank))
        {
            m_strRank = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("TourMode_Rank"),
                m_kTrial.m_kMyRank.m_iRank);
        } 
    }

    /// <summary>
    /// Recomputes the date condition every frame. The base update runs first.
    /// </summary>
    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);
        
        DateTime kCurTime = Singleton<TimeManager>.Instance.GetCurrentTime();

        // All four tests must pass. The last one asks TourManager again for the current grade's
        // trial, so a VIP fallback trial alone never opens the button. Both ends of the time
        // window are strict.
        if (null != m_kTrial
                && kCurTime > Singleton<TourManager>.Instance.m_kTrialStartTime
                && kCurTime < Singleton<TourManager>.Instance.m_kTrialEndTime
                && null != Singleton<TourManager>.Instance.GetTrial(Singleton<TourManager>.Instance.m_eCurGrade))
        {
            // Logs only on the off-to-on transition, so the warning appears once each time the
            // button opens, not every frame.
            if (!m_bOkDateCondition)
            {
                Singleton<LogManager>.Instance.LogWarning("[Tour]Tour join btn Turn on");
            }
            m_bOkDateCondition = true;
        }
        else
        {
            // This warning is written on every frame while no trial exists, because nothing
            // latches it.
            if (null == m_kTrial)
                Singleton<LogManager>.Instance.LogWarning("[Tour]Tour join btn trial is null");

            if (m_bOkDateCondition)
            {
                Singleton<LogManager>.Instance.LogWarning("[Tour]Tour join btn Turn off");
            }
            m_bOkDateCondition = false;
        }
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);
    }

    /// <summary>
    /// Shows the reward banner only when TourManager reports a trial result that can be requested
    /// and ModeConditionOK holds.
    /// </summary>
    public override void DrawAdded()
    {
        base.DrawAdded();

        float SCALE = TextureMgr.Instance.SCALE;

        if (Singleton<TourManager>.Instance.IsEnableRequestTrialResult() && ModeConditionOK)
        {
            TextureMgr.Instance.DrawInfo(RewardBG, mRect.x, mRect.y, TextureMgr.AlignOPT.LEFT_TOP);

            // Offsets are written in unscaled pixels and multiplied by TextureMgr's SCALE, so the
            // label stays in place on the banner at any resolution.
            TextureMgr.Instance.DrawFont("font30", mRect.x + 189f * SCALE, mRect.y + 61f * SCALE,
                Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1356"), UnityEngine.Color.black,
                TextureMgr.AlignOPT.CENTER_MID, 0, 1.2f, true, -1, true);
        }
    }

    /// <summary>
    /// Draws the rank string at the left slot and the time left until the trial ends at the right
    /// slot, both at scaled positions.
    /// </summary>
    public override void DrawText()
    {
        base.DrawText();

        float SCALE = TextureMgr.Instance.SCALE;

        string str_user_grade = string.Empty;

        str_user_grade = m_strRank;

        TextureMgr.Instance.DrawFont("font20", mRect.x + 91f * SCALE, mRect.y + 123f * SCALE,
                str_user_grade, gs.gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 0, 1f);

        // Worked examples: 5h 6m 7s left gives "05:06:07". Exactly 24h 0m 0s still gives
        // "24:00:00", because TotalHours must exceed 24. 1d 2h 3m 4s has TotalHours 26.05, so the
        // localized day format is used.
        TimeSpan tsL = Singleton<TourManager>.Instance.m_kTrialEndTime - Singleton<TimeManager>.Instance.GetCurrentTime();
        string strTime = string.Format("{0:00}:{1:00}:{2:00}",
                (int)tsL.TotalHours, tsL.Minutes, tsL.Seconds);
        // A zero or negative remaining span replaces the clock with the localized text also shown
        // for a closed trial. The two overrides cannot both apply, because a span with no ticks
        // cannot exceed 24 hours.
        if (tsL.Ticks <= 0)
            strTime = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1269");
        if (tsL.TotalHours > 24)
            strTime = string.Format(
                    Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1364"),
                    tsL.Days, tsL.Hours, tsL.Minutes, tsL.Seconds);

        TextureMgr.Instance.DrawFont("font20", mRect.x + 233f * SCALE, mRect.y + 123f * SCALE,
                strTime, Color.black,
                TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f);
    }

    /// <summary>
    /// Picks one lock notice by priority: both level and grade failing, then level only, then grade
    /// only. When both flags pass, the message depends on TourManager state and the time window.
    /// </summary>
    public override void DrawLockText()
    {
        float SCALE = TextureMgr.Instance.SCALE;
        string str_notice = string.Empty;
        if (!m_bOkLevelCondition && !m_bOkGradeCondition)
        {
            str_notice = string.Format(
                Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1678", true),
                gs.gsString.UserGrade(m_pGameModeInfo.m_minGrade),
                m_pGameModeInfo.m_minLevel);
        }
        else if (!m_bOkLevelCondition)
        {
            str_notice = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_615", true),
                m_pGameModeInfo.m_minLevel);
        }
        else if (!m_bOkGradeCondition)
        {
            str_notice = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1677", true),
                gs.gsString.UserGrade(m_pGameModeInfo.m_minGrade));
        }
        else
        {
        }

        // The notice is empty only when both condition flags passed, so the else branch explains a
        // date-based lock instead.
        if (!string.IsNullOrEmpty(str_notice))
        {
            TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y + 11f * SCALE,
                        str_notice, Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.9f);
        }
        else
        {
            DateTime kCurTime = Singleton<TimeManager>.Instance.GetCurrentTime();
            // Before TourManager is initialized, a message built from the VIP grade name is shown
            // in place of any time-based text.
            if (false == Singleton<TourManager>.Instance.Initialized)
            {
                TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y + 11f * SCALE,
                    string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1251"), gs.gsString.UserGrade(NetMessage.eCHAR_GRADE.CHAR_GRADE_VIP)),
                    Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.9f);
            }
            else if (Singleton<TourManager>.Instance.Initialized
                    && kCurTime >= Singleton<TourManager>.Instance.m_kTrialStartTime
                    && kCurTime < Singleton<TourManager>.Instance.m_kTrialEndTime)
            {
                TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y + 11f * SCALE,
                        Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1268"), Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.9f);
            }
            else
            {
                TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y + 11f * SCALE,
                        Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1269"), Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.9f);
            }
        }
    }

    /// <summary>
    /// The base click runs first. Nothing else happens unless ModeConditionOK holds.
    /// </summary>
    public override void ClickAction()
    {
        base.ClickAction();

        if (!ModeConditionOK)
            return;

        // While a network-status notice applies to the tour mode, a popup is shown and the tour is
        // not entered.
        if (Singleton<NetworkStatusManager>.Instance.IsUsingNetworkStatus(GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_TOUR))
        {
            new UI_NetworkStatusPopup(GuiManager.Instance.Canvas, GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_TOUR);
        
            return;
        }
        Singleton<LogManager>.Instance.Log("Enter tour");
        Singleton<GameModeInfoManager>.Instance.ClickMode(GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_TOUR);
        // When no tour division exists, ClickMode is still recorded but no selection is saved and
        // no request is sent.
        Division div = Singleton<DivisionManager>.Instance.GetFirstDivision(gs.Tournament.MAINMODE_TYPE.TOUR);
        if (div != null)
        {
            // The division, mode type and last-played mode are written together and then saved, so
            // the lobby holds one consistent selection.
            LobbyActionMgr.Instance.DivisionID = div.ID;
            LobbyActionMgr.Instance.mModeType = gs.Tournament.MAINMODE_TYPE.TOUR;
            LobbyActionMgr.Instance.mLastPlayGameMode = (int)LobbyActionMgr.SELECT_GAME_MODE.TOUR;
            LobbyActionMgr.Instance.SaveSelectData();
            // A pending trial result is requested first. Otherwise the play state is set to mode
            // selection before the tour info request is sent.
            if (Singleton<TourManager>.Instance.IsEnableRequestTrialResult())
            {
                Singleton<CNetwork>.Instance.GAME_REQ_TOUR_TOURNEY_RESULT();
            }
            else
            {
                Singleton<TourManager>.Instance.ActSelectGameMode = gs.TOUR_PLAY_STATE.PLAY_STATE_SELECTMODE;
                Singleton<CNetwork>.Instance.GAME_REQ_TOUR_INFO();
            }
        }
    }

}

/// <summary>
/// World-ranking button. It is open while WorldRankManager has a current title and the current time
/// is inside that title's window.
/// </summary>
public class UI_MainGameModeBtnBase_WR : UI_MainGameModeBtnBase
{

    private TexInfo RewardBG = TaiManager.Instance.GetInfo("gamemode_reward");

    /// <summary>
    /// Unlike the tour button, the level flag here comes only from whether a current world-rank
    /// title exists, not from the player's level.
    /// </summary>
    public UI_MainGameModeBtnBase_WR(GuiControl parent, float marginx, float marginy)
        : base(
            parent, 
            "gamemode_s_world_off", 
            "gamemode_s_world_on", 
            "gamemode_text_world", 
            TextureMgr.AlignOPT.LEFT_TOP, 
            marginx, 
            marginy, 
            GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_WORLDRANKING
            )
    {
        m_strConpetitionTitle = Singleton<LocalizedMgr>.Instance.GetLocalText("GradeName_TEXT_WORLDCLASS");
        if(null == Singleton<WorldRankManager>.Instance.CurrentTitle)
        {
            m_bOkLevelCondition = false;
        }
        else
        {
            m_bOkLevelCondition = true;
        }

        // CalMyRank is called with the player's rank point before m_iWorldRank is read to build
        // the rank string.
        if(Singleton<WorldRankManager>.Instance.MyPlayer != null)
        {
            Singleton<WorldRankManager>.Instance.CalMyRank(Singleton<WorldRankManager>.Instance.MyPlayer.m_iRankPoint);
            m_strRank = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_207"),
                    Singleton<WorldRankManager>.Instance.MyPlayer.m_iWorldRank);
            // A world rank of 0 overrides the formatted string with "-".
            if(Singleton<WorldRankManager>.Instance.MyPlayer.m_iWorldRank == 0)
            {
                m_strRank = "-";
            }
        }
        else
        {
            m_strRank = "-";
        }
    }

    /// <summary>
    /// Without a title, the level flag is cleared and the method returns early. The date flag keeps
    /// its last value, and the warning is logged every frame.
    /// </summary>
    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed); 

        if(null == Singleton<WorldRankManager>.Instance.CurrentTitle)
        {
            Singleton<LogManager>.Instance.LogWarning("[WorldRank]WorldRank join btn Title is null");
            m_bOkLevelCondition = false;
            return;
        }

        DateTime curTime = Singleton<TimeManager>.Instance.GetCurrentTime();

        // Both ends of the window are strict: it runs from m_RealStartTime to m_TitleCloseTime.
        if (curTime > Singleton<WorldRankManager>.Instance.m_RealStartTime
            && curTime < Singleton<WorldRankManager>.Instance.m_TitleCloseTime)
        {
            if (!m_bOkDateCondition)
            {
                Singleton<LogManager>.Instance.LogWarning("[WorldRank]WorldRank join btn Turn on");
            }
            m_bOkDateCondition = true;
        }
        else
        {
            if(m_bOkDateCondition)
            {
                Singleton<LogManager>.Instance.LogWarning("[WorldRank]WorldRank join btn Turn off");
            }
            m_bOkDateCondition = false;
        }
            
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);
    }


    public override void DrawAdded()
    {
        base.DrawAdded();
        float SCALE = TextureMgr.Instance.SCALE;
        // Same reward banner as the tour button, gated on WorldRankManager's result flag and
        // ModeConditionOK.
        if (Singleton<WorldRankManager>.Instance.IsEnableRequestWorldRankResult() && ModeConditionOK)
        {
            TextureMgr.Instance.DrawInfo(RewardBG, mRect.x, mRect.y, TextureMgr.AlignOPT.LEFT_TOP);
            TextureMgr.Instance.DrawFont("font30", mRect.x + 189f * SCALE, mRect.y + 61f * SCALE,
                Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1356"), Color.black,
                TextureMgr.AlignOPT.CENTER_MID, 0, 1.2f);
        }
    }

    public override void DrawText()
    {
        base.DrawText();

        float SCALE = TextureMgr.Instance.SCALE;
        // While the inherited buff timer reports an active event, only the base text is drawn and
        // the rank and countdown are skipped.
        if (m_buffTimer != null && m_buffTimer.IsOnEvent()) return;
       
        TextureMgr.Instance.DrawFont("font20", mRect.x + 91f * SCALE, mRect.y + 123f * SCALE,
                m_strRank, gs.gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 0, 1f);

        // The countdown runs to m_CurrnetEndTime, while the open window in Update ends at
        // m_TitleCloseTime. Formatting follows the same rules as the tour countdown: hh:mm:ss,
        // closed text when no time is left, and the localized day format above 24 hours.
        TimeSpan tsL = Singleton<WorldRankManager>.Instance.m_CurrnetEndTime - Singleton<TimeManager>.Instance.GetCurrentTime();
        string strTime = string.Format("{0:00}:{1:00}:{2:00}",
                (int)tsL.TotalHours, tsL.Minutes, tsL.Seconds);
        if (tsL.Ticks <= 0)
            strTime = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1269");
        if (tsL.TotalHours > 24)
            strTime = string.Format(
                    Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1364"),
                    tsL.Days, tsL.Hours, tsL.Minutes, tsL.Seconds);

        TextureMgr.Instance.DrawFont("font20", mRect.x + 233f * SCALE, mRect.y + 123f * SCALE,
                strTime, Color.black,
                TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f);
    }

    /// <summary>
    /// Each failing condition draws its own notice and returns at once, so at most one notice is
    /// drawn. The order matches the tour button: combined, level, then grade.
    /// </summary>
    public override void DrawLockText()
    {
        float SCALE = TextureMgr.Instance.SCALE;
        DateTime curTime = Singleton<TimeManager>.Instance.GetCurrentTime();
        string str_notice = string.Empty;
        if (!m_bOkLevelCondition && !m_bOkGradeCondition)
        {
            str_notice = string.Format(
                Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1678", true),
                gs.gsString.UserGrade(m_pGameModeInfo.m_minGrade),
                m_pGameModeInfo.m_minLevel);

            TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y + 11f * SCALE,
                    str_notice, Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.9f);
            return;
        }
        if (!m_bOkLevelCondition)
        {
            str_notice = string.Format(
                Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_615", true),
                m_pGameModeInfo.m_minLevel);

            TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y + 11f * SCALE,
                    str_notice, Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.9f);
            return;
        }

        if (!m_bOkGradeCondition)
        {
            str_notice = string.Format(
                Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1677", true),
                gs.gsString.UserGrade(m_pGameModeInfo.m_minGrade));

            TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y + 11f * SCALE,
                    str_notice, Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.9f);
            return;
        }
        // With both flags passing, the notice depends on the title window. The start is inclusive
        // here, unlike in Update.
        if (curTime >= Singleton<WorldRankManager>.Instance.m_RealStartTime
            && curTime < Singleton<WorldRankManager>.Instance.m_TitleCloseTime)
        {
            str_notice = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1268");
        }
        else
        {
            str_notice = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1269");
        }

        if (!string.IsNullOrEmpty(str_notice))
        {
            TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y + 11f * SCALE,
                    str_notice, Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.9f);

        }
    }

    /// <summary>
    /// Same flow as the tour click, but as an if/else. A network-status popup replaces entry, and a
    /// missing WORLDRANK division stops the flow after ClickMode.
    /// </summary>
    public override void ClickAction()
    {
        base.ClickAction();

        if (!ModeConditionOK)
            return;

        if (Singleton<NetworkStatusManager>.Instance.IsUsingNetworkStatus(GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_WORLDRANKING))
        {
            new UI_NetworkStatusPopup(GuiManager.Instance.Canvas, GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_WORLDRANKING);
        }
        else
        {
            Singleton<LogManager>.Instance.Log("Enter WorldRank");
            Singleton<GameModeInfoManager>.Instance.ClickMode(GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_WORLDRANKING);
            Division div = Singleton<DivisionManager>.Instance.GetFirstDivision(gs.Tournament.MAINMODE_TYPE.WORLDRANK);
            if (div != null)
            {
                LobbyActionMgr.Instance.DivisionID = div.ID;
                LobbyActionMgr.Instance.mModeType = gs.Tournament.MAINMODE_TYPE.WORLDRANK;
                LobbyActionMgr.Instance.mLastPlayGameMode = (int)LobbyActionMgr.SELECT_GAME_MODE.WORLDRANK;
                LobbyActionMgr.Instance.SaveSelectData();

                // A pending world-rank result is requested first. Otherwise the play state is set
                // to mode selection before the info request.
                if (Singleton<WorldRankManager>.Instance.IsEnableRequestWorldRankResult())
                {
                    Singleton<CNetwork>.Instance.GAME_REQ_WORLDRANK_RESULT();
                }
                else
                {
                    Singleton<WorldRankManager>.Instance.ActSelectGameMode = gs.WORLDRANK_PLAY_STATE.PLAY_STATE_SELECTMODE;
                    Singleton<CNetwork>.Instance.GAME_REQ_WORLDRANK_INFO();
                }
            }
        }
    }
}


/// <summary>
/// 1-on-1 PVP button. When it is the main instance and a PVP tournament is open or within its open
/// time, it switches to tournament images, a tournament countdown and tournament entry.
/// </summary>
public class UI_MainGameModeBtnBase_PVP : UI_MainGameModeBtnBase
{
    /// <summary>
    /// Set from the isMain argument. A non-main button never enters tournament state and draws
    /// nothing beyond the base in Draw.
    /// </summary>
    private bool m_bMain;
    /// <summary>
    /// Caches the last computed tournament state, so Update only swaps images when that state
    /// changes.
    /// </summary>
    private bool m_bAblePVPTournament = true;

    private TexInfo m_imgPVPTourBntOn = TaiManager.Instance.GetInfo("gamemode_s_1on1_02_on");
    private TexInfo m_imgPVPTourBntOff = TaiManager.Instance.GetInfo("gamemode_s_1on1_02_off");
    /// <summary>
    /// Time-bar background drawn at the button's top-left corner while tournament state is on.
    /// </summary>
    private TexInfo m_imgPVPTourBntTimeBG = TaiManager.Instance.GetInfo("gamemode_s_time_bar");

    private TexInfo RewardBG = TaiManager.Instance.GetInfo("gamemode_reward");

    /// <summary>
    /// isMain defaults to true. The alignment can be overridden, unlike the tour and world-ranking
    /// buttons.
    /// </summary>
    public UI_MainGameModeBtnBase_PVP(GuiControl parent, float marginx, float marginy, TextureMgr.AlignOPT alignOpt = TextureMgr.AlignOPT.LEFT_TOP, bool isMain = true)
        : base(
            parent, 
            "gamemode_s_1on1_off", 
            "gamemode_s_1on1_on", 
            "gamemode_text_1on1", 
            alignOpt, 
            marginx, 
            marginy, 
            GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_PVPMATCH
            )
    {
        m_strConpetitionTitle = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_567");
        m_bMain = isMain;

        // The initial state uses the same test as Update, so the first frame does not cause a
        // needless image swap.
        m_bAblePVPTournament = (Singleton<PVPTournamentMgr>.Instance.CheckOpenTournament()
            || Singleton<PVPTournamentMgr>.Instance.BaseTournament.CheckTourOpenTime(false)) && m_bMain;
        if(m_bAblePVPTournament)
        {
            mImageName = TaiManager.Instance.GetInfo("gamemode_s_1on1_02_off");
            mDownImageName = TaiManager.Instance.GetInfo("gamemode_s_1on1_02_on");
        }

        if (Singleton<PvPRankMgr>.Instance.MyPvPRankInfo._nMyRank == 0)
        {
            m_strRank = "-";
        }
        else
        {
            // A rank of 0 shows "-". Any other value is formatted into the localized rank text.
            m_strRank = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_207"), Singleton<PvPRankMgr>.Instance.MyPvPRankInfo._nMyRank);
        }
    }

    public override void Update(int timeElapsed)
    {
        // Recomputed each frame: tournament open, or within its open time, and only for the main
        // button.
        bool isAbleTourNow = (Singleton<PVPTournamentMgr>.Instance.CheckOpenTournament()
                         || Singleton<PVPTournamentMgr>.Instance.BaseTournament.CheckTourOpenTime(false)) && m_bMain;

        // Texture lookups happen only when the state flips, and the image pair is swapped before
        // base.Update runs.
        if (m_bAblePVPTournament != isAbleTourNow)
        {
            if (isAbleTourNow)
            {
                mImageName = TaiManager.Instance.GetInfo("gamemode_s_1on1_02_off");
                mDownImageName = TaiManager.Instance.GetInfo("gamemode_s_1on1_02_on");
            }
            else
            {
                mImageName = TaiManager.Instance.GetInfo("gamemode_s_1on1_off");
                mDownImageName = TaiManager.Instance.GetInfo("gamemode_s_1on1_on");
            }
            m_bAblePVPTournament = isAbleTourNow;
        }

        base.Update(timeElapsed);
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);
        // Non-main buttons skip the time bar and countdown entirely.
        if(!m_bMain) return;
        float SCALE = TextureMgr.Instance.SCALE;
        if (m_bAblePVPTournament)
        {
            TextureMgr.Instance.DrawInfo(m_imgPVPTourBntTimeBG, mRect.position, TextureMgr.AlignOPT.LEFT_TOP);
        }
        
        // ts keeps TimeSpan.MinValue when CurrentTournament is null.
        TimeSpan ts = TimeSpan.MinValue;

        if(m_bAblePVPTournament)
        {
            // In tournament state, the span counts down to the current tournament's close time.
            if (Singleton<PVPTournamentMgr>.Instance.CurrentTournament != null)
                ts = Singleton<PVPTournamentMgr>.Instance.CurrentTournament.m_CloseTourTime - Singleton<TimeManager>.Instance.GetCurrentTime();
        }
        else
        {
            if (Singleton<PVPTournamentMgr>.Instance.CurrentTournament != null)
                ts = Singleton<PVPTournamentMgr>.Instance.CurrentTournament.m_NextOpenTime - Singleton<TimeManager>.Instance.GetCurrentTime();
        }

        if(m_bAblePVPTournament)
        {
            // Example: 1h 2m 3s left gives "01:02:03". There is no day format here, so 30 hours
            // left shows as "30:00:00".
            string strTime = string.Format("{0:00}:{1:00}:{2:00}", (int)ts.TotalHours, ts.Minutes, ts.Seconds);

            TextureMgr.Instance.DrawFont("font20", mRect.xMax + -53f * SCALE, mRect.yMax + -14f * SCALE,
                    strTime, m_bAblePVPTournament ? Color.white : gs.gsColor.Orange,
                    TextureMgr.AlignOPT.CENTER_MID, 0, 0.87f);
        }
    }

    /// <summary>
    /// Instead of m_strRank, the left slot shows the ladder point from RoomManager's own player
    /// join info.
    /// </summary>
    public override void DrawText()
    {
        base.DrawText();

        float SCALE = TextureMgr.Instance.SCALE;
        TextureMgr.Instance.DrawFont("font20", mRect.x + 91f * SCALE, mRect.y + 123f * SCALE,
                    Singleton<RoomManager>.Instance.MyPlayer.m_JoinInfo.ladderPoint.ToString(), gs.gsColor.Orange,
                    TextureMgr.AlignOPT.CENTER_MID, 0, 1f);
    }

    public override void DrawLockText()
    {
        base.DrawLockText();
    }

    /// <summary>
    /// Overlays apply only outside tournament state. The ranking-delay lock takes priority over the
    /// rank-reward banner.
    /// </summary>
    public override void DrawAdded()
    {
        base.DrawAdded();
        if(!m_bAblePVPTournament)
        {
            if(Singleton<PVPStreakInfoManager>.Instance.IsDelayTime())
            {
                // Draws the inherited lock image at full size and opacity, with the delay notice
                // centred below the middle.
                TextureMgr.Instance.DrawInfo(m_imgLock, new Vector2(mRect.x, mRect.y), new Vector2(1f, 1f), new Color(1f, 1f, 1f, 1f), TextureMgr.AlignOPT.LEFT_TOP);
                TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y + 11f * GuiControl.SCALE,
                    Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1363"), Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.9f);
            }
            else if(Singleton<RoomManager>.Instance.IsRankReward())
            {
                TextureMgr.Instance.DrawInfo(RewardBG, mRect.x, mRect.y, TextureMgr.AlignOPT.LEFT_TOP);
                TextureMgr.Instance.DrawFont("font30", mRect.x + 189f * GuiControl.SCALE, mRect.y + 61f * GuiControl.SCALE,
                Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1356"), Color.black,
                TextureMgr.AlignOPT.CENTER_MID, 0, 1.2f);
            }
        }
        
    }

    /// <summary>
    /// Outside tournament state, the delay message and the rank-reward request are handled before
    /// ModeConditionOK is checked, so they work even when the mode itself is locked.
    /// </summary>
    public override void ClickAction()
    {
        base.ClickAction();
        if(!m_bAblePVPTournament)
        {
            if(Singleton<PVPStreakInfoManager>.Instance.IsDelayTime())
            {
                // The message is built with the ranking delay value from PVPStreakInfoManager, and
                // the method returns without entering the mode.
                new UI_MessageBoxOK(
                    string.Format(
                        Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2263"), Singleton<PVPStreakInfoManager>.Instance.RankingDelay), 
                        (ConstEHeader.EHTYPE)171, false, false);
                return;
            }
            if(Singleton<RoomManager>.Instance.IsRankReward())
            {
                Singleton<CNetwork>.Instance.GAME_REQ_PVP_RANK_REWARD();
                return;
            }
        }
        

        // Normal 1-on-1 entry order: condition check, then the network-status popup, then the info
        // popup when the function script marks it active at the current time, and otherwise the
        // match info request.
        if (!m_bAblePVPTournament)
        {
            if (!ModeConditionOK)
                return;

            if (Singleton<NetworkStatusManager>.Instance.IsUsingNetworkStatus(GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_PVPMATCH))
                new UI_NetworkStatusPopup(GuiManager.Instance.Canvas, GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_PVPMATCH);
            
            else if(CFunctionScript.Instance.GetActive("1vs1_MATCH_Popup", Singleton<TimeManager>.Instance.GetCurrentTime()))
                new UI_MessageBoxPVPInfo();
            
            else
            {
                Singleton<CNetwork>.Instance.GAME_REQ_PVP_MATCH_INFO();
                // The flag is set right after the match info request is sent.
                Singleton<PVPStreakInfoManager>.Instance.isEnterMainPage = true;
            }
            
            return;
        }
        
        
        // Tournament state: an open tournament sends an entry request with the ticket-refresh flag
        // cleared. Otherwise the tournament entry screen is pushed.
        if (Singleton<PVPTournamentMgr>.Instance.CheckOpenTournament())
        {
            if (!ModeConditionOK)
                return;

            Singleton<PVPTournamentMgr>.Instance.m_blnBuyTicketRefresh = false;
            Singleton<CNetwork>.Instance.GAME_REQ_PVPTOURNAMENT_ENTRY();
        }
        else
        {
            if (!ModeConditionOK)
                return;

            UIManager.Instance.Push<UI_PVPTournament_Enter>("Tournament/Tournament 1", false, false);
        }
    }

}



/// <summary>
/// Gamble-mode button. Whether it is available comes from GambleMatchManager's current layer.
/// </summary>
public class UI_MainGameModeBtnBase_Gamble : UI_MainGameModeBtnBase
{
    private TexInfo m_imgSkinsBntOn = TaiManager.Instance.GetInfo("gamemode_gamble_on");
    private TexInfo m_imgSkinsBntOff = TaiManager.Instance.GetInfo("gamemode_gamble_off");

    public UI_MainGameModeBtnBase_Gamble(
        GuiControl parent, float marginx, float marginy, TextureMgr.AlignOPT alignOpt = TextureMgr.AlignOPT.LEFT_TOP)
        : base(
            parent, 
            "gamemode_gamble_off", 
            "gamemode_gamble_on", 
            "gamemode_text_gamble", 
            alignOpt, 
            marginx, 
            marginy, 
            GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_GAMBLEMATCH
            )
    {
        // The return value of SetCurrentLayer is replaced on the next lines. The grade flag ends
        // up as CurrentLayer.isActive, or false when no layer is set.
        m_bOkGradeCondition = Singleton<GambleMatchManager>.Instance.SetCurrentLayer();
        if (Singleton<GambleMatchManager>.Instance.CurrentLayer != null)
            m_bOkGradeCondition = Singleton<GambleMatchManager>.Instance.CurrentLayer.isActive;
        else
            m_bOkGradeCondition = false;
    }

    public override void DrawLockText()
    {
        base.DrawLockText();
    }

    /// <summary>
    /// Shows the open count from the current layer's GetAvtiveConCnt, or 0 when there is no layer.
    /// </summary>
    public override void DrawText()
    {
        base.DrawText();

        float SCALE = TextureMgr.Instance.SCALE;

        string str_notice = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("EventMode_Open_Count"),
            Singleton<GambleMatchManager>.Instance.CurrentLayer == null ? 0 : Singleton<GambleMatchManager>.Instance.CurrentLayer.GetAvtiveConCnt);

        TextureMgr.Instance.DrawFont("font20", mRect.x + 91f * SCALE, mRect.y + 123f * SCALE,
                str_notice, gs.gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 0, 1f);
    }

    /// <summary>
    /// Same gate as the other modes. After the division selection is saved, it opens the server
    /// list through a scene UI event instead of sending a request.
    /// </summary>
    public override void ClickAction()
    {
        base.ClickAction();

        if (!ModeConditionOK)
            return;

        if (Singleton<NetworkStatusManager>.Instance.IsUsingNetworkStatus(GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_GAMBLEMATCH))
            new UI_NetworkStatusPopup(GuiManager.Instance.Canvas, GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_GAMBLEMATCH);
        else
        {
            Singleton<GameModeInfoManager>.Instance.ClickMode(GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_GAMBLEMATCH);
            Division div = Singleton<DivisionManager>.Instance.GetFirstDivision(gs.Tournament.MAINMODE_TYPE.GAMBLE);
            if (div != null)
            {
                LobbyActionMgr.Instance.DivisionID = div.ID;
                LobbyActionMgr.Instance.mModeType = gs.Tournament.MAINMODE_TYPE.GAMBLE;
                LobbyActionMgr.Instance.mLastPlayGameMode = (int)LobbyActionMgr.SELECT_GAME_MODE.GAMBLE;
                LobbyActionMgr.Instance.SaveSelectData();

                CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.EOPEN_SVRLIST_UI, string.Empty);
            }
        }
    }


}

/// <summary>
/// Normal-mode panel that slides in from the right edge of the screen and, once its open animation
/// starts, creates the normal-mode scroll inside itself.
/// </summary>
public class UI_MainGameModeNormalBase : UI_RightBorder1
{
    /// <summary>
    /// Extra pixels beyond the screen width where the slide-in starts. 0 starts it right at the
    /// screen edge.
    /// </summary>
    int m_iShowTime;

    private TexInfo m_NameTagBG = TaiManager.Instance.GetInfo("ios_img_gamemode_s_bg_top");
    public UI_MainGameModeNormalBase(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, int loopCount, int ShowTime = 0)
        : base(parent, alignOpt, marginx, marginy, loopCount

        )
    {
        mInfo1 = TaiManager.Instance.GetInfo("ios_img_gamemode_s_bg");
        // Height is the background image height times NewBGScale. Width is mImgOffset plus 10 per
        // loop. GuiManager's MarginY is divided by SCALE before being added to marginy.
        OriginalInfo rt = TextureMgr.AdjRect(parent.ControlRt, alignOpt, marginx, marginy + GuiManager.Instance.MarginY / TextureMgr.Instance.SCALE, mImgOffset + 10 * loopCount, mInfo1.Height * gs.Constants.NewBGScale);
        Init(parent, rt);
        // m_iShowTime must be stored before the parameterless Init runs, because that Init reads
        // it, along with mRect.x as laid out by Init(parent, rt).
        m_iShowTime = ShowTime;
        Init();
        new UI_MainMenuEventHelpBtn(this, TextureMgr.AlignOPT.LEFT_TOP, 135.0f, -25.0f);
    }

    /// <summary>
    /// Stores the laid-out x as the end point and the off-screen point as the start, then places
    /// the panel at the animation function's value for mAniTime. Example: screen width 1280 and
    /// ShowTime 0 give a start of 1280.
    /// </summary>
    protected override void Init()
    {
        mStartx = Screen.width + m_iShowTime;
        mEndx = mRect.x;
        mRect.x = ActionType.Instance.ActionFunc(mAniType)(mStartx, mEndx, mAniTime);

    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);
        // The name tag and its title are both centred 61 scaled pixels left of the panel centre
        // and 41 below its top.
        TextureMgr.Instance.DrawInfo(m_NameTagBG, mRect.center.x + -61f * SCALE, mRect.y + 41f * SCALE, TextureMgr.AlignOPT.CENTER_MID);
        TextureMgr.Instance.DrawFont("font30", mRect.center.x + -61f * SCALE, mRect.y + 41f * SCALE,
                        Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1478"), Color.white,
                        TextureMgr.AlignOPT.CENTER_MID, 0, 1f);
    }

    /// <summary>
    /// The scroll child is created before the base open animation runs, at 155, 70 with size 940 by
    /// 140.
    /// </summary>
    public override void ActionOpenAni()
    {
        new UI_MainGameModeNormalScroll(
            this, 
            TextureMgr.AlignOPT.LEFT_TOP, 
            155f, 
            70f, 
            940f, 
            140f
            );
        base.ActionOpenAni();
    }



}
/// <summary>
/// Scroll of the normal game modes. It passes GameModeInfoManager's normal mode list to the base
/// constructor, which runs before the null check in this constructor's body.
/// </summary>
public class UI_MainGameModeNormalScroll : UI_MainGameModeScrollBase
{
    public UI_MainGameModeNormalScroll(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey) :
        base(
            parent, 
            alignOpt, 
            marginx, 
            marginy, 
            sizex, 
            sizey, 
            Singleton<GameModeInfoManager>.Instance.ListGameModeInfoNormal
            )
    {
        if (null == Singleton<GameModeInfoManager>.Instance.ListGameModeInfoNormal) return;
    }
}
