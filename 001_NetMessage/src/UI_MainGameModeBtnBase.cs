/*
 * Base button for one game mode in the lobby lists. The constructor looks up the mode's
 * GameModeInfo, picks a mini info icon, runs Refresh and registers with EventManager for later
 * refreshes. Each Refresh rebuilds the event buff timer and re-checks the date, level and grade
 * conditions. Update counts down the event timer and the mode's remaining time, and calls Refresh
 * when either runs out. Draw layers the button, the mode text, the info bar and subclass extras,
 * then either a lock overlay, an event banner or plain text. ClickAction explains a failed
 * condition in a message box instead of running the button action.
 */
using UnityEngine;
using System;

//-------------------------------------------------------------------------------
//------------------------ 메인 로비 게임모드BTN UI_MainGameModeBtnBase
// UI_MainGameModeBtnBase : Gui2ImgBtn
//-------------------------------------------------------------------------------
public class UI_MainGameModeBtnBase : Gui2ImgBtn
{
    /// <summary>
    /// The event banner background and the lock overlay are fetched once, when the field is
    /// initialized.
    /// </summary>
    protected TexInfo               m_imgEventbg = TaiManager.Instance.GetInfo("ios_img_gamemode_event_bg");
    protected TexInfo               m_imgText    = null;
    protected TexInfo               m_imgLock    = TaiManager.Instance.GetInfo("ios_img_gamemode_lock");

    protected TexInfo               m_imgMark    = null;
    protected TexInfo               m_imgInfoBG  = TaiManager.Instance.GetInfo("gamemode_infobar");
    protected TexInfo               m_imgInfoIcon;

    protected bool                  m_bEvent;

    protected string                m_strRank = string.Empty;
    protected string                m_strConpetitionTitle = string.Empty;
    protected bool                  m_bShowArrow = true;

    public GameModeInfo             m_pGameModeInfo = null;
    public GameModeInfo.eGAME_MODE_INFO m_eGameMode;

    /// <summary>
    /// Stays null until SettingEventBuff first runs. Modes with no buff indices get a new
    /// argument-less EventBuffTimer on each refresh.
    /// </summary>
    public EventBuffTimer           m_buffTimer = null;
    

    /// <summary>
    /// Remaining time shown for the mode. Update subtracts elapsed time from it for part-day and
    /// part-time modes, and calls Refresh once it is no longer positive.
    /// </summary>
    public TimeSpan                 m_reaminNextGameTime = new TimeSpan(0);

    /// <summary>
    /// True when the date condition failed, meaning m_reaminNextGameTime came from GetRemainTime
    /// instead of GetRemainNextTime.
    /// </summary>
    protected bool                  m_bCheckDateCondition;
    /// <summary>
    /// The three conditions default to true, so ModeConditionOK holds until SettingGameMode runs.
    /// </summary>
    protected bool                  m_bOkLevelCondition = true;
    protected bool                  m_bOkGradeCondition = true;
    protected bool                  m_bOkDateCondition = true;

    /// <summary>
    /// Percentage shown in the event banner. When both buffs are active it holds the smaller of the
    /// two.
    /// </summary>
    protected int                   m_eventValue;

    /// <summary>
    /// EVENT_STATE_MAX means no banner description; DrawEventBuffText then draws an empty string
    /// beside the countdown.
    /// </summary>
    private EVENT_STATE             eEventState = EVENT_STATE.EVENT_STATE_MAX;

    private enum EVENT_STATE
    {
        EVENT_STATE_EXP_GP = 0,
        EVENT_STATE_EXP,
        EVENT_STATE_GP,
        EVENT_STATE_MAX
    }

    /// <summary>
    /// Controls whether the info bar and mode icon are drawn; set through SetUseInfo.
    /// </summary>
    protected bool    m_isInfo = true;

    //-------------------------------------------------------------------------------
    public UI_MainGameModeBtnBase(GuiControl parent, string normalImg, string clickedImg, string textImg, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, GameModeInfo.eGAME_MODE_INFO gameMode)
        : base(parent, normalImg, clickedImg, alignOpt, marginx, marginy, ConstEHeader.EHTYPE.PLAY_BTN_MAINMENU, 1.0f)
    {
        // The text image is picked by its localized image name, so each language can supply its
        // own artwork.
        m_imgText                   = TaiManager.Instance.GetInfo(Singleton<LocalizedMgr>.Instance.GetLocalImageName(textImg));
        BtnInit(parent, alignOpt, marginx, marginy);

        if (gameMode == GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_PVPTOURNAMENT)
        {
            m_pGameModeInfo = Singleton<GameModeInfoManager>.Instance.GetGameModeInfo(GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_PVPTOURNAMENT);
        }
        else
        {
            m_pGameModeInfo             = Singleton<GameModeInfoManager>.Instance.GetGameModeInfo(gameMode);
        }

        if (gameMode == GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_FRIENDLYMATCH)
        {
            m_pGameModeInfo             = Singleton<GameModeInfoManager>.Instance.GetGameModeInfo(GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_FRIENDLYMATCH);
        }
        else
        {
            m_pGameModeInfo             = Singleton<GameModeInfoManager>.Instance.GetGameModeInfo(gameMode);
        }

        // The mode enum is read back from the looked-up info, so an info entry must exist for
        // gameMode.
        m_eGameMode = m_pGameModeInfo.m_mode;

        // Chooses the small icon drawn on the info bar. PVP tournament explicitly gets none.
        switch (m_eGameMode)
        {
            case GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_CAREER:
                {
                    m_imgInfoIcon = TaiManager.Instance.GetInfo("gamemode_miniicon_flag");
                    break;
                }
            case GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_PVPMATCH:        // 친선 게임모드
                {
                    m_imgInfoIcon = TaiManager.Instance.GetInfo("gamemode_miniicon_star");
                    break;
                }
            case GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_TOUR:            // 챔피언쉽 게임모드 
                {
                    m_imgInfoIcon = TaiManager.Instance.GetInfo("gamemode_miniicon_trophy");
                    break;
                }
            case GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_WORLDRANKING:    // 월드 랭킹 게임모드 
                {
                    m_imgInfoIcon = TaiManager.Instance.GetInfo("gamemode_miniicon_trophy");
                    break;
                }
            case GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_FREEROUND:       // 연습 게임모드
                {
                    m_imgInfoIcon = TaiManager.Instance.GetInfo("gamemode_miniicon_flag");
                    break;
                }

            case GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_FRIENDLYMATCH_STROKE: //유종 별
                {
                    m_imgInfoIcon = TaiManager.Instance.GetInfo("gamemode_miniicon_trophy");
                    break;
                }
            case GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_FRIENDLYMATCH_TEAM: // 팀전
                {
                    m_imgInfoIcon = TaiManager.Instance.GetInfo("gamemode_miniicon_trophy");
                    break;
                }
            case GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_FRIENDLYMATCH_FOURSOME: //포섬
                {
                    m_imgInfoIcon = TaiManager.Instance.GetInfo("gamemode_miniicon_trophy");
                    break;
                }

            case GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_FRIENDLYMATCH:
                {
                    m_imgInfoIcon = TaiManager.Instance.GetInfo("gamemode_miniicon_trophy");
                    break;
                }
            case GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_PVPTOURNAMENT:
                {
                    m_imgInfoIcon = null;
                    break;
                }

            // For any mode not listed above, the constructor returns here. Refresh and
            // EventManager registration are then skipped, so m_buffTimer stays null and the three
            // conditions stay true until something calls Refresh.
            default:
                {
                    m_imgInfoIcon = TaiManager.Instance.GetInfo("gamemode_miniicon_flag");
                    return;
                }
        }

        // 이벤트 및 조건설정
        Refresh();

        // Registration is undone in onDestroy.
        Singleton<EventManager>.Instance.AddRefreshControl(this);
    }

    // 모드 조건 OK.
    public Boolean ModeConditionOK
    {
        // A mode is unlocked only when all three checks pass. Any one failing locks the button.
        get { return  m_bOkDateCondition && m_bOkLevelCondition && m_bOkGradeCondition; }
    }

    public Boolean IsOnEvent()
    {
        // An event counts only while the timer reports one running and the mode is unlocked.
        if (null != m_buffTimer && m_buffTimer.IsOnEvent() && ModeConditionOK == true)
            return true;
        return false;
    }

    //----------------
    public void SetUseInfo(bool use = true)
    {
        m_isInfo = use;
    }

    //-------------------------------------------------------------------------------
    public override void onDestroy()
    {
        base.onDestroy();
        // EventManager removal runs after base teardown, balancing the registration made in the
        // constructor.
        Singleton<EventManager>.Instance.RemoveRefreshControl(this);
    }
    public override void Refresh()
    {
        // Buff state is rebuilt before the mode conditions, so both reflect the same current time
        // and player level after each refresh.
        base.Refresh();

        // 이벤트 및 조건 설정.
        SettingEventBuff();
        SettingGameMode();
    }
    //매 게임모드 Refresh 마다 이벤트 설정 - 게임모드 선택 횟수가 바뀌기 때문
    public void SettingEventBuff()
    {
        // Each listed mode sets a fixed pair of buff indices; the third index stays 0 for every
        // mode.
        int eventbufIdx     = 0;
        int eventbufIdx2     = 0;
        int eventbufIdx3     = 0;


        switch (m_eGameMode)
        {
            case GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_CAREER:
                {
                    eventbufIdx     = 1;
                    eventbufIdx2    = 1;     
                    break;;
                }
            case GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_PVPMATCH:        // 친선 게임모드
                {
                    eventbufIdx     = 10;
                    eventbufIdx2    = 4;       
                    break;
                }
            case GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_TOUR:            // 챔피언쉽 게임모드 
                {
                    eventbufIdx     = 5;
                    eventbufIdx2    = 1;      
                    break;
                }
            case GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_WORLDRANKING:    // 월드 랭킹 게임모드 
                {
                    eventbufIdx     = 0;
                    eventbufIdx2    = 4;  
                    break;
                }
            case GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_PVPTOURNAMENT:
                {
                    eventbufIdx     = 11;
                    eventbufIdx2    = 4;
                    break;
                }

            case GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_GAMBLEMATCH:    // 도박모드
                {
                    eventbufIdx     = 9999;
                    eventbufIdx2    = 9999;
                    break;
                }

            case GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_FRIENDLYMATCH:     //친선전
                {
                    eventbufIdx     = 13;
                    eventbufIdx2    = 7;
                    break;
                }
            default:
                {
                    // Unlisted modes get a fresh default timer and return early, so eEventState
                    // and m_eventValue keep whatever they held before.
                    m_buffTimer = new EventBuffTimer();
                    return;
                }
        }

        // The first call constructs the timer; later calls refresh the same instance in place with
        // the current time and player level.
        if (null == m_buffTimer)
        {
            m_buffTimer = new EventBuffTimer(Singleton<TimeManager>.Instance.GetCurrentTime(),
                                                (int)Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level,
                                                eventbufIdx,
                                                eventbufIdx2,
                                                eventbufIdx3,
                                                1, -1);
        }
        else
        {
            m_buffTimer.RefreshBuffTimer(Singleton<TimeManager>.Instance.GetCurrentTime(),
                                            (int)Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level,
                                            eventbufIdx,
                                            eventbufIdx2,
                                            eventbufIdx3,
                                            1, -1);
        }

        // With no event running, state and percent are left unchanged. Draw only shows them while
        // an event is running, so old values are not displayed.
        if (false == m_buffTimer.IsOnEvent())
            return;

        // 이벤트 상태
        int holeup = m_buffTimer.GetBuffValue((short)ConstE.EventBonusType.HoleCounteUpdate);
        int GPup = m_buffTimer.GetBuffValue((short)ConstE.EventBonusType.PowerUp);

        if (GPup > 0 && holeup > 0)
        {
            eEventState = EVENT_STATE.EVENT_STATE_EXP_GP;
        }
        else if (GPup > 0)
        {
            eEventState = EVENT_STATE.EVENT_STATE_GP;
        }
        else if (holeup > 0)
        {
            eEventState = EVENT_STATE.EVENT_STATE_EXP;
        }
        else
        {
            eEventState = EVENT_STATE.EVENT_STATE_MAX;
        }

        // Example: GPup 20 and holeup 10 give EVENT_STATE_EXP_GP with m_eventValue 10. GPup 15
        // alone gives EVENT_STATE_GP with 15.
        if (GPup > 0 && holeup > 0)
        {
            m_eventValue = Mathf.Min(GPup, holeup);
        }
        else if (GPup > 0)
        {
            m_eventValue = GPup;
        }
        else if (holeup > 0)
        {
            m_eventValue = holeup;
        }
        else
        {
            m_eventValue = 0;
        }
    }

    //게임모드 설정
    public void SettingGameMode()
    {
        // 날짜, 대회 조건 설정 
        m_bOkDateCondition  = m_pGameModeInfo.CheckDateCondition(Singleton<TimeManager>.Instance.GetCurrentTime());      // 날짜, 대회 진행이 가능한지 체크
        // Level and grade are checked against the local player's current values on every refresh.
        m_bOkLevelCondition = m_pGameModeInfo.CheckLevelCondition(Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level);        // 레벨이 되는 대회인지 체크
        m_bOkGradeCondition = m_pGameModeInfo.CheckGradeCondition(Singleton<RoomManager>.Instance.MyPlayer.GetGrade());        // 등급이 되는 대회인지 체크


        // If the date check fails, the remaining time counts down to when the mode opens.
        // Otherwise it counts down to the mode's next time boundary.
        if (m_bOkDateCondition == false && null != m_pGameModeInfo)
        {
            // 조건이 되는지 안되는지 확인
            m_reaminNextGameTime    = m_pGameModeInfo.GetRemainTime(Singleton<TimeManager>.Instance.GetCurrentTime());

            m_bCheckDateCondition   = true;
        }
        else
        {
            m_reaminNextGameTime    = m_pGameModeInfo.GetRemainNextTime(Singleton<TimeManager>.Instance.GetCurrentTime());
            m_bCheckDateCondition   = false;
        }
    }
    //-------------------------------------------------------------------------------
    //update  : 업데이트 관리
    public override void Update(int timeElapsed)
    {
        // Milliseconds to seconds; for example, 16 ms becomes 0.016 s.
        double fElapsedSec              = timeElapsed * 0.001;
        
        
        // 이벤트 남은 시간.
        if (null != m_buffTimer && m_buffTimer.IsOnEvent())
        {
            // The timer only advances while an event is running. When this update ends the event,
            // Refresh re-runs both buff and condition setup.
            m_buffTimer.Update(timeElapsed);

            if (false == m_buffTimer.IsOnEvent())
            {
                Refresh();
            }
        }

        // 현재 게임모드 남은시간.
        if (null != m_pGameModeInfo)
        {
            // Only modes restricted by day or time count down. When the span is no longer
            // positive, Refresh recomputes it from the current time.
            if (m_pGameModeInfo.m_bPartDay == true || m_pGameModeInfo.m_bPartTime == true)
            {
                if (m_reaminNextGameTime.Ticks > 0)
                {
                    m_reaminNextGameTime = m_reaminNextGameTime.Subtract(TimeSpan.FromSeconds(fElapsedSec));
                }
                else
                {
                    Refresh();
                }
            }
        }

        base.Update(timeElapsed);
    }
    //-------------------------------------------------------------------------------
    public override void Draw(Material mat)
    {
        // A locked button drops its pressed state before drawing, so it never renders as held
        // down.
        if (ModeConditionOK == false)
        {
            MouseDown = false;
        }

        // 버튼 출력
        base.Draw(mat);

        float localScreenScale                  = TextureMgr.Instance.SCALE;
        //이벤트 On/Off 판단후 출력
        if (null != m_buffTimer && true == m_buffTimer.IsOnEvent())
        {
            // While an event is running, the mode text is drawn 10 * GuiControl.SCALE lower than
            // usual.
            TextureMgr.Instance.DrawInfo(m_imgText, new Vector2(mRect.x, mRect.y + 10 * GuiControl.SCALE), new Vector2(1.0f, 1.0f), new Color(1.0f, 1.0f, 1.0f, 1.0f), TextureMgr.AlignOPT.LEFT_TOP);
        }
        else
        {
            TextureMgr.Instance.DrawInfo(m_imgText, new Vector2(mRect.x , mRect.y), new Vector2(1.0f, 1.0f), new Color(1.0f, 1.0f, 1.0f, 1.0f), TextureMgr.AlignOPT.LEFT_TOP);
        }

        // 이미지 설정.
        if (m_isInfo)
        {
            // The info bar and then its icon are drawn at the button's top-left, bar first so the
            // icon sits over it.
            TextureMgr.Instance.DrawInfo(m_imgInfoBG, new Vector2(mRect.x, mRect.y), new Vector2(1.0f, 1.0f), new Color(1.0f, 1.0f, 1.0f, 1.0f), TextureMgr.AlignOPT.LEFT_TOP);
            TextureMgr.Instance.DrawInfo(m_imgInfoIcon, new Vector2(mRect.x, mRect.y), new Vector2(1.0f, 1.0f), new Color(1.0f, 1.0f, 1.0f, 1.0f), TextureMgr.AlignOPT.LEFT_TOP);
        }

        // Hook for subclasses. It is drawn after the info bar and before the lock or event layers.
        DrawAdded();

        // The lock overlay takes priority: a locked mode never shows its event banner, since
        // ModeConditionOK is also part of IsOnEvent.
        if (ModeConditionOK == false)
        {
            DrawText();
            TextureMgr.Instance.DrawInfo(m_imgLock, new Vector2(mRect.x, mRect.y), new Vector2(1.0f, 1.0f), new Color(1.0f, 1.0f, 1.0f, 1.0f), TextureMgr.AlignOPT.LEFT_TOP);
            DrawLockText();
        }
        // 이벤트 시간을 표시합니다. 
        else if (null != m_buffTimer && true == m_buffTimer.IsOnEvent())
        {
            TextureMgr.Instance.DrawInfo(m_imgEventbg, new Vector2(mRect.x, mRect.y), new Vector2(1.0f, 1.0f), new Color(1.0f, 1.0f, 1.0f, 1.0f), TextureMgr.AlignOPT.LEFT_TOP);
            DrawText();
            DrawEventBuffText();
        }
        else
        {
            DrawText();
        }
    }

    /// <summary>
    /// Empty in this class; subclasses override it to draw extra images.
    /// </summary>
    public virtual void DrawAdded()
    {
        //추가 되는 것들

    }

    /// <summary>
    /// Empty in this class; subclasses override it to draw the mode's captions. Every Draw path
    /// calls it once.
    /// </summary>
    public virtual void DrawText()
    {
        // 문구들  .
    }

    // 락 문구들
    public virtual void DrawLockText()
    {
        float localScreenScale                  = TextureMgr.Instance.SCALE;
        string lockQuest                        = string.Empty;

        // The lock text names whichever level or grade requirement is unmet. If only the date
        // check fails, no lock text is drawn.
        if (m_bOkLevelCondition == false && m_bOkGradeCondition == false)
        {
            lockQuest                           = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1678", true), gs.gsString.UserGrade(m_pGameModeInfo.m_minGrade), m_pGameModeInfo.m_minLevel);
        }
        else if (m_bOkLevelCondition == false)
        {
            lockQuest                           = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_615", true), m_pGameModeInfo.m_minLevel);
        }
        else if (m_bOkGradeCondition == false)
        {
            lockQuest                           = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1677", true), gs.gsString.UserGrade(m_pGameModeInfo.m_minGrade));
        }
        else
        {
            return;
        }

        // The lock text is centered horizontally, 11 scaled units below the button's center.
        TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y + (11) * GuiControl.SCALE, lockQuest,
                                        Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.9f, true, -1, true, false,
                                        NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KOREAN);
    }

    // 이벤트 문구들
    public virtual void DrawEventBuffText()
    {
        float localScreenScale                  = TextureMgr.Instance.SCALE;
        // Hours include whole days. Example: 1 day, 2 hours, 3 minutes, 4 seconds formats as
        // "26:03:04".
        string remainEventTime                  = string.Format("{0:00}:{1:00}:{2:00}", m_buffTimer.m_reaminEventBuffTime.Hours + (m_buffTimer.m_reaminEventBuffTime.Days * 24), m_buffTimer.m_reaminEventBuffTime.Minutes, m_buffTimer.m_reaminEventBuffTime.Seconds);
        string strEventPer                      = m_eventValue.ToString() + "%";

        string descString                       = string.Empty;

        string stringup                         = Singleton<LocalizedMgr>.Instance.GetLocalText("strkey_UP", true);
        string stringGp                         = Singleton<LocalizedMgr>.Instance.GetLocalText("strkey_GP", true);
        string stringExp                        = Singleton<LocalizedMgr>.Instance.GetLocalText("strkey_EXP", true);

        // 텍스트 설정.
        switch (eEventState)
        {
            case EVENT_STATE.EVENT_STATE_EXP_GP:
                // Both GP and EXP labels are joined with a space before the percent and the "up"
                // word.
                descString                      = string.Format("{0} ###4{1}###4 {2}!", stringGp + ' ' + stringExp, strEventPer, stringup);
                break;
            case EVENT_STATE.EVENT_STATE_GP:
                descString                      = string.Format("{0} ###4{1}###4 {2}!", stringGp, strEventPer, stringup);
                break;
            case EVENT_STATE.EVENT_STATE_EXP:
                descString                      = string.Format("{0} ###4{1}###4 {2}!", stringExp, strEventPer, stringup);
                break;

            default:
                descString                      = string.Empty;
                break;
        }

        // The countdown is drawn 238 scaled units from the left and the description at 90, both 16
        // units down from the top.
        TextureMgr.Instance.DrawFont("font20_Main", (mRect.x + 238 * localScreenScale), (mRect.y + 16 * localScreenScale), remainEventTime,
                                        Color.white, TextureMgr.AlignOPT.CENTER_MID, 1, 0.95f, true, -1, true, false,
                                        NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KOREAN);

        TextureMgr.Instance.DrawFont("font20", (mRect.x + 90 * localScreenScale), (mRect.y + 16 * localScreenScale), descString,
                                        Color.white, TextureMgr.AlignOPT.CENTER_MID, 1, 1.1f, true, -1, true, false,
                                        NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KOREAN);
    }


    //-------------------------------------------------------------------------------
    //            키입력 관리
    //-------------------------------------------------------------------------------
    //--------------- 버튼 클릭
    public override void ClickAction()
    {
        // 대회조건 체크
        if (ModeConditionOK == false)
        {
            string message              = string.Empty;
            string divisionString       = string.Empty;
            // The division text uses the upgrade tournament's localized name for the minimum grade
            // when one exists. Otherwise it falls back to the grade string.
            Tournament pTournament      = Singleton<DivisionManager>.Instance.GetUpgradeTournament(m_pGameModeInfo.m_minGrade);
            if (null != pTournament)
            {
                divisionString = Singleton<LocalizedMgr>.Instance.GetLocalText(pTournament.m_strName, false);
            }
            else
            {
                divisionString = gs.gsString.UserGrade(m_pGameModeInfo.m_minGrade);
            }

            // The same priority as DrawLockText applies. If only the date check fails, the click
            // returns without a message and without running the button action.
            if (m_bOkLevelCondition == false && m_bOkGradeCondition == false)
            {
                message = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("ModeRestriction_3", true), m_pGameModeInfo.m_minLevel, gs.gsString.UserGrade(m_pGameModeInfo.m_minGrade), divisionString);
            }
            else if (m_bOkLevelCondition == false)
            {
                message = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("ModeRestriction_1", true), m_pGameModeInfo.m_minLevel);
            }
            else if (m_bOkGradeCondition == false)
            {
                message = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("ModeRestriction_2", true), gs.gsString.UserGrade(m_pGameModeInfo.m_minGrade), divisionString);
            }
            else
            {
                return;
            }

            // After the message box, the method returns so the base click action never runs for a
            // locked mode.
            CUtil.Instance.CreateMessageBoxOK(message, ConstEHeader.EHTYPE.PLAY_BTN_MAINMENU);
            return;
        }

        // Only an unlocked click reaches the base action, followed by CareerHelper.Set with this
        // mode.
        base.ClickAction();

        // help 데이터 갱신..
        CareerHelper.Set(m_eGameMode);
    }
}
