/*
 * Builds one row of the event-match schedule list for a single competition, along with the entry
 * and ranking buttons placed inside it. The row constructor picks its background and grade mark
 * from the competition's time window, its always-open flag and whether the player is saved as
 * having experienced the match, then creates its child buttons. Each frame, Update on the row and
 * on the entry button recomputes flags and states from the current time, the player's grade and
 * the competition's played flag. Draw then reads those to choose textures, countdowns and labels.
 * Clicking the row or the entry button first sets the manager's current competition, then either
 * asks to enter the friendly-match lobby or opens the entry popup.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using NetMessage;
using DG.Tweening;

/// <summary>
/// One schedule row. It shares the same competition object with the entry and ranking buttons it
/// creates, and Draw reads the end and not-started flags that Update writes.
/// </summary>
public class UI_EventMatchScheduleInfoBase : GuiControl
{
    public EventMatchCompetitionInfo m_Competition = null;

    TexInfo         mImageName;
    /// <summary>
    /// These textures are fetched during field initialisation, before the constructor body runs, so
    /// TaiManager must be able to resolve them whenever a row is built.
    /// </summary>
    TexInfo mRankBG = TaiManager.Instance.GetInfo("worldrank_schedule_list_rankbg");
    TexInfo mOnlineMark = TaiManager.Instance.GetInfo("ios_img_onlinemark");
    TexInfo mIcon1 = TaiManager.Instance.GetInfo("ios_eventmatch_icon_01");
    TexInfo mIcon2 = TaiManager.Instance.GetInfo("ios_eventmatch_icon_02");
    TexInfo mIcon3 = TaiManager.Instance.GetInfo("ios_eventmatch_icon_03");

    TexInfo         mGradeMark;
    TexInfo         mCourseImg;
    /// <summary>
    /// Vertical shift, in unscaled layout units, added to every date line in Draw; the constructor
    /// sets it to -18 for non-multiplayer games, so their dates sit 18 units higher.
    /// </summary>
    int             mDateOffsetY = 0;

    /// <summary>
    /// Title width limit in unscaled units; Draw multiplies it by the current scale before cutting
    /// the title to fit.
    /// </summary>
    int MAX_TITLE_WIDTH = 500;

    public bool     m_bDetail = false;

    bool isExperiencedMatch = false;

	/// <summary>
	/// Written only by Update, so they stay false until the first Update; a Draw before that treats
	/// the competition as running.
	/// </summary>
	private bool m_bCompetitionEnd = false;
	private bool m_bCompetitionNotStart = false;

    /// <summary>
    /// On a null competition it shows a message box and returns before Init, so the row never gets
    /// a rect or any child buttons.
    /// </summary>
    public UI_EventMatchScheduleInfoBase(GuiControl parent, EventMatchCompetitionInfo p_conpeition, bool pDetail = false)
    {
        if (p_conpeition == null)
        {
            CUtil.Instance.CreateMessageBoxOK("this Conpetition is null", ConstEHeader.EHTYPE.EVENTMATCHLOBY);
            return;
        }

        m_Competition = p_conpeition;
        m_bDetail = pDetail;

        // The saved value is keyed by tournament index; only a stored 1 counts as experienced, and
        // any other value falls to false.
        if (Singleton<SaveManager>.Instance.LoadExperiencedEventMatch(m_Competition.m_iTournamentIndex) == 1)
            isExperiencedMatch = true;
        else
            isExperiencedMatch = false;

        /// 스케줄 End 조건
		if (m_Competition.m_bAlwaysOpen || m_Competition.m_EndTime < TimeManager.Instance.GetCurrentTime() || m_Competition.m_StartTime > TimeManager.Instance.GetCurrentTime())
        {
            // The "list2" backgrounds are used for always-open, ended or not-yet-started
            // competitions, and the "_play" variants for experienced matches; this choice is fixed
            // here, and GetBGImage later swaps in the ended style once Update reports the end.
            if(isExperiencedMatch)
                mImageName = TaiManager.Instance.GetInfo("ios_eventmatch_schedule_list2_play");
            else
            mImageName      = TaiManager.Instance.GetInfo("ios_eventmatch_schedule_list2");
        }
        else
        {
            if (isExperiencedMatch)
            {
                mImageName = TaiManager.Instance.GetInfo("ios_eventmatch_schedule_list_play");
            }
            else
            {
                mImageName = TaiManager.Instance.GetInfo("ios_eventmatch_schedule_list");
            }   
        }

        // Only multiplayer rows keep their dates at the base height; every other game type is
        // shifted up by 18.
        if (m_Competition.m_eGameType != gs.EVENTMATCH_GAME_TYPE.GAME_TYPE_MULTI)
            mDateOffsetY = -18;

        // Grades other than gold, silver, bronze and tour fall back to the "none" mark.
        if (m_Competition.m_eEventGrade == gs.EVENTMATCH_EVENT_GRADE.EVENT_GRADE_GOLD)
            mGradeMark = TaiManager.Instance.GetInfo("ios_eventmatch_grade_gold");
        else if (m_Competition.m_eEventGrade == gs.EVENTMATCH_EVENT_GRADE.EVENT_GRADE_SILVER)
            mGradeMark = TaiManager.Instance.GetInfo("ios_eventmatch_grade_silver");
        else if (m_Competition.m_eEventGrade == gs.EVENTMATCH_EVENT_GRADE.EVENT_GRADE_BRONZE)
            mGradeMark = TaiManager.Instance.GetInfo("ios_eventmatch_grade_bronze");
        else if (m_Competition.m_eEventGrade == gs.EVENTMATCH_EVENT_GRADE.EVENT_GRADE_TOUR)
            mGradeMark = TaiManager.Instance.GetInfo("ios_eventmatch_grade_tour");
        else
            mGradeMark = TaiManager.Instance.GetInfo("ios_eventmatch_grade_none");

        // The rect takes the background texture's size and sits at the parent's left-top, 6 units
        // higher; Init must run before the buttons are created because they align themselves
        // inside this control.
        OriginalInfo rt = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.LEFT_TOP, 0, -6, mImageName.Width, mImageName.Height);
        Init(parent, rt);
        
        // Friendly matches get one big join button near the vertical middle (margin -2); every
        // other mode gets a regular join button at margin 37, which leaves room for a ranking
        // button at -37 when the game is multiplayer.
        if (m_Competition.m_eEventMode == gs.EVENTMATCH_EVENT_MODE.EVENT_MODE_FRIENDLYMATCH)
        {
            new UI_EventMatchScheduleEnterBtn(this, "ios_eventmatch_join_big_btn", "ios_eventmatch_join_big_btn_click",
                TextureMgr.AlignOPT.RIGHT_MID, 6, -2 , ConstEHeader.EHTYPE.EVENTMATCHLOBY, m_Competition);
        }
        else
        {
            new UI_EventMatchScheduleEnterBtn(this, "ios_eventmatch_join_btn", "ios_eventmatch_join_btn_click",
                            TextureMgr.AlignOPT.RIGHT_MID, 6, 37, ConstEHeader.EHTYPE.EVENTMATCHLOBY, m_Competition);

            if (m_Competition.m_eGameType == gs.EVENTMATCH_GAME_TYPE.GAME_TYPE_MULTI)
            {
                new UI_EventMatchRankingBtn(this,
                        TextureMgr.AlignOPT.RIGHT_MID, 6, -37, ConstEHeader.EHTYPE.EVENTMATCHLOBY, m_Competition);
            }
            else if (m_Competition.m_eEventMode == gs.EVENTMATCH_EVENT_MODE.EVENT_MODE_WORLDCAREER)
            {
            }
        }
    }

    /// <summary>
    /// Returns the ended-style background (keeping the experienced variant) once Update has set the
    /// end flag, even if the row was built while the competition was running; otherwise it returns
    /// the constructor's choice.
    /// </summary>
    public TexInfo GetBGImage()
    {
        if (m_bCompetitionEnd)
        {
            if(isExperiencedMatch)
                return TaiManager.Instance.GetInfo("ios_eventmatch_schedule_list2_play");
            else
            return TaiManager.Instance.GetInfo("ios_eventmatch_schedule_list2");
        }
        
        return mImageName;
    }

    public override void Draw(Material mat)
    {
        // Layout offsets below are unscaled units multiplied by the texture manager's scale.
        float scale = TextureMgr.Instance.SCALE;

        TextureMgr.Instance.DrawInfo(GetBGImage(), mRect.x, mRect.y, TextureMgr.AlignOPT.LEFT_TOP);

        TextureMgr.Instance.DrawInfo(mGradeMark, (mRect.x + 184 * SCALE), (mRect.y + 8 * SCALE), TextureMgr.AlignOPT.LEFT_TOP);

        string strTitle = Singleton<LocalizedMgr>.Instance.GetLocalText(m_Competition.m_strTitleKey, false);
        // The title is shortened with the same font, alignment and 1.5 size that the following
        // DrawFont uses, so the measured width matches what is drawn.
        strTitle = CUtil.Instance.StringReduece("font20", strTitle.TrimEnd(), MAX_TITLE_WIDTH * scale, TextureMgr.AlignOPT.LEFT_MID, 0, 1.5f);

        //이벤트 타이틀
        TextureMgr.Instance.DrawFont("font20", mRect.x + 236 * scale, mRect.y + 30 * scale,
            strTitle, Color.black, TextureMgr.AlignOPT.LEFT_MID, 0, 1.5f, true, -1,
            bOutlineMode: true, bOutlineSingleMode: false);

        // DayOfWeek.ToString() gives the English day name, and Remove(3) keeps its first three
        // letters; these form localisation keys such as "EventMode_Schedule_Mon".
        string start = m_Competition.m_StartTime.DayOfWeek.ToString().Remove(3);
        string end = m_Competition.m_EndTime.DayOfWeek.ToString().Remove(3);

        // Format arguments are, in order, start month, start day and localised start weekday, then
        // end month, end day and localised end weekday.
        string time = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("EventMode_Schedule"),
            m_Competition.m_StartTime.Month,
            m_Competition.m_StartTime.Day,
            Singleton<LocalizedMgr>.Instance.GetLocalText("EventMode_Schedule_" + start),
            m_Competition.m_EndTime.Month,
            m_Competition.m_EndTime.Day,
            Singleton<LocalizedMgr>.Instance.GetLocalText("EventMode_Schedule_" + end));

        // Always-open competitions show a fixed label instead of dates, and time is cleared so any
        // later date branch draws an empty string.
        if (m_Competition.m_bAlwaysOpen)
        {
            time = string.Empty;
            TextureMgr.Instance.DrawFont("font20", mRect.x + (90) * scale, mRect.y + (80 + mDateOffsetY) * scale, Singleton<LocalizedMgr>.Instance.GetLocalText("EventMode_Schedule_Always"), Color.black, TextureMgr.AlignOPT.CENTER_MID, 0, 1.1f
             , true, -1, bOutlineMode: true);
        }
        else if (!m_bCompetitionEnd && (!m_bCompetitionNotStart))
        {
            // Time left until the end, shown only while the competition is running, that is
            // neither ended nor waiting to start.
            TimeSpan remainTime = m_Competition.m_EndTime - TimeManager.Instance.GetCurrentTime();

            if (remainTime.TotalMinutes == 0 && remainTime.TotalSeconds > 0)
                remainTime.Add(new TimeSpan(0, 1, 0));

            string remainTex = string.Empty;

            // Units shrink as time runs out: at 24 hours or more it shows days, hours and minutes,
            // at 1 hour or more hours and minutes, and otherwise minutes only; for example, 26h30m
            // gives Days=1, Hours=2 and Minutes=30 through EndTimer_1, and 45m gives 45 through
            // EndTimer_3.
            if (remainTime.TotalHours >= 24)
                remainTex = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("EventMode_EndTimer_1"), remainTime.Days, remainTime.Hours, remainTime.Minutes);
            else if (remainTime.TotalHours >= 1)
                remainTex = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("EventMode_EndTimer_2"), remainTime.Hours ,remainTime.Minutes);
            else
                remainTex = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("EventMode_EndTimer_3"), remainTime.Minutes);

            TextureMgr.Instance.DrawFont("font20", mRect.x + (90) * scale, mRect.y + (128) * scale, remainTex, Color.yellow, TextureMgr.AlignOPT.CENTER_MID, 0, 0.76f
             , true, -1, bOutlineMode: true);
        }
        
        // Ended or not-started rows show the full range at y 90; a start and end on the same month
        // and day show a single date at x 64, y 72; anything else shows the full range at y 70,
        // all plus the offset.
        if (m_bCompetitionEnd ||m_bCompetitionNotStart)
        {
            TextureMgr.Instance.DrawFont("font20", mRect.x + (24) * scale, mRect.y + (90 + mDateOffsetY) * scale, time, Color.black, TextureMgr.AlignOPT.LEFT_MID, 0, 0.83f
            , true, -1, bOutlineMode: true);
        }
        else if (m_Competition.m_StartTime.Month == m_Competition.m_EndTime.Month && m_Competition.m_StartTime.Day == m_Competition.m_EndTime.Day)
        {
            // Same-day detection compares only month and day, and this format takes just the
            // start's month, day and weekday.
            time = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("EventMode_Schedule_2"),
                                  m_Competition.m_StartTime.Month, m_Competition.m_StartTime.Day,
                                  Singleton<LocalizedMgr>.Instance.GetLocalText("EventMode_Schedule_" + start));

            TextureMgr.Instance.DrawFont("font20", mRect.x + (64) * scale, mRect.y + (72 + mDateOffsetY) * scale, time, Color.black, TextureMgr.AlignOPT.LEFT_MID, 0, 0.83f, true, -1, bOutlineMode: true);
        }
        else
        {
            TextureMgr.Instance.DrawFont("font20", mRect.x + (24) * scale, mRect.y + (70 + mDateOffsetY) * scale, time, Color.black, TextureMgr.AlignOPT.LEFT_MID, 0, 0.83f, true, -1, bOutlineMode: true);
        }

        //이벤트 Mode 텍스트
        TextureMgr.Instance.DrawFont("font20", mRect.x + 236 * scale, mRect.y + 60 * scale,
            Singleton<EventMatchManager>.Instance.GetEventMatchModeName(m_Competition), Color.white, TextureMgr.AlignOPT.LEFT_TOP, 0, 0.87f, true, -1, bOutlineMode: true);

        // Online mark, three icons, total reward and entry-time text appear only for multiplayer
        // competitions with a positive total reward.
        if (m_Competition.m_eGameType == gs.EVENTMATCH_GAME_TYPE.GAME_TYPE_MULTI && m_Competition.m_iTotalReward > 0)
        {
            TextureMgr.Instance.DrawInfo(mOnlineMark, mRect.x + 4 * SCALE, mRect.y + 4 * SCALE, TextureMgr.AlignOPT.LEFT_TOP);

            TextureMgr.Instance.DrawInfo(mIcon1, mRect.x + 189 * SCALE, mRect.y + 50 * SCALE, TextureMgr.AlignOPT.LEFT_TOP);
            TextureMgr.Instance.DrawInfo(mIcon2, mRect.x + 189 * SCALE, mRect.y + 82 * SCALE, TextureMgr.AlignOPT.LEFT_TOP);
            TextureMgr.Instance.DrawInfo(mIcon3, mRect.x + 189 * SCALE, mRect.y + 111 * SCALE, TextureMgr.AlignOPT.LEFT_TOP);

            //별 10개 획득 가능
            TextureMgr.Instance.DrawFont("font20", mRect.x + 236 * scale, mRect.y + 90 * scale,
            string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("EventMode_TotalReward"), m_Competition.m_iTotalReward) + " " + Singleton<LocalizedMgr>.Instance.GetLocalText("ITEM_STAR_NAME"),
            Color.white, TextureMgr.AlignOPT.LEFT_TOP, 0, 0.87f, true, -1, bOutlineMode: true);


            // The two spans are minute-of-hour bounds, the same ones the entry button's Update
            // checks against the current minute; a start of 0 with an end other than 60 shows the
            // end alone, 0 and 60 shows a fixed text, and a nonzero start shows both, so 10 and 40
            // format EntryTime_3 with 10 and 40.
            if (m_Competition.m_StartTimeSpan == 0 && m_Competition.m_EndTimeSpan != 60)
            {
                TextureMgr.Instance.DrawFont("font20", mRect.x + 236 * scale, mRect.y + 120 * scale,
                string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("EventMode_EntryTime_1"), m_Competition.m_EndTimeSpan),
                Color.white, TextureMgr.AlignOPT.LEFT_TOP, 0, 0.87f, true, -1, bOutlineMode: true);
            }
            else if (m_Competition.m_StartTimeSpan == 0 && m_Competition.m_EndTimeSpan == 60)
            {
                TextureMgr.Instance.DrawFont("font20", mRect.x + 236 * scale, mRect.y + 120 * scale,
                string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("EventMode_EntryTime_2"), new object[0]),
                Color.white, TextureMgr.AlignOPT.LEFT_TOP, 0, 0.87f, true, -1, bOutlineMode: true);
            }
            else if (m_Competition.m_StartTimeSpan != 0)
            {
                TextureMgr.Instance.DrawFont("font20", mRect.x + 236 * scale, mRect.y + 120 * scale,
                string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("EventMode_EntryTime_3"), m_Competition.m_StartTimeSpan, m_Competition.m_EndTimeSpan),
                Color.white, TextureMgr.AlignOPT.LEFT_TOP, 0, 0.87f, true, -1, bOutlineMode: true);
            }
        }

        // Friendly matches also get the online mark, whatever their game type or reward.
        if (m_Competition.m_eEventMode == gs.EVENTMATCH_EVENT_MODE.EVENT_MODE_FRIENDLYMATCH)
        {
            TextureMgr.Instance.DrawInfo(mOnlineMark, mRect.x + 4 * SCALE, mRect.y + 4 * SCALE, TextureMgr.AlignOPT.LEFT_TOP);
        }

        // Base drawing runs last, after all of the row's own textures and text.
        base.Draw(mat);
    }

    /// <summary>
    /// Touching anywhere on the row behaves like the entry button's ClickAction. For world-career
    /// competitions it only sets the current competition before passing the touch to the base
    /// class.
    /// </summary>
    public override bool onTouchUp_1(Vector2 position)
    {
        Singleton<EventMatchManager>.Instance.CurrentCompetition = m_Competition;

        if (m_Competition.m_eEventMode == gs.EVENTMATCH_EVENT_MODE.EVENT_MODE_FRIENDLYMATCH)
        {
            // The friendly path records the last game mode as event match before sending the
            // lobby-enter request.
            LobbyActionMgr.Instance.mLastPlayGameMode = (int)GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_EVENTMATCH;
            
            CNetwork.Instance.GAME_REQ_FRIENDLY_MATCH_LOBBY_ENTER();
        }
        else if (m_Competition.m_eEventMode != gs.EVENTMATCH_EVENT_MODE.EVENT_MODE_WORLDCAREER)
        {
            string resultMessage = Singleton<EventMatchManager>.Instance.CheckState(m_Competition);
            new UI_EventMatchEntryPopupBG(true);
        }

        return base.onTouchUp_1(position);
    }

    /// <summary>
    /// Both flags are recomputed from the current time every frame, so the row can move from
    /// waiting to running to ended with no rebuild; m_bAlwaysOpen is not consulted here.
    /// </summary>
    public override void Update(int timeElapsed)
    {
        /// 스케줄 End 조건
        if (m_Competition.m_EndTime < TimeManager.Instance.GetCurrentTime())
        {
            m_bCompetitionEnd = true;
        }
        else
        {
            m_bCompetitionEnd = false;
        }

        if (m_Competition.m_StartTime > TimeManager.Instance.GetCurrentTime())
        {
            m_bCompetitionNotStart = true;
        }
        else
        {
            m_bCompetitionNotStart = false;
        }

        base.Update(timeElapsed);
    }
}

/// <summary>
/// Join button for one competition. Update sets its state each frame, and Draw shows a countdown,
/// result, grade rule or entry label to match that state.
/// </summary>
public class UI_EventMatchScheduleEnterBtn : Gui2ImgBtn
{
    public enum eState
    {
        COMPE_PLAY = 0, /// 실행할수 있다.
        COMPE_WAIT,     /// 대회 실행시간을 기다린다.
        COMPE_REST,     /// 설정한 시작 분 사이가 아니라서 쉬어라.
        COMPE_END,      /// 실행시간이 끝나서 다음에 진행해라.
        /// <summary>
        /// Set whenever the competition's m_bPlay flag is true, and it replaces any time, grade or
        /// minute state chosen earlier in the same Update.
        /// </summary>
        COMPE_PLAYED,
        COMPE_GRADE,    /// 나의 계급이 대회플레이 가능한 등급이 아니여서
        /// <summary>
        /// Initial value before the first Update; Draw treats it like COMPE_PLAY and shows the
        /// generic entry label.
        /// </summary>
        COMPE_MAX
    }

    public eState m_eState = eState.COMPE_MAX;

    TexInfo         m_BG = TaiManager.Instance.GetInfo("ios_eventmatch_join_btn");
    TexInfo         m_BGNONE = TaiManager.Instance.GetInfo("ios_eventmatch_join_btn_non");

    EventMatchCompetitionInfo m_Competition;

    /// <summary>
    /// Eligibility worked out once in the constructor; Update repeats its own grade range check
    /// every frame.
    /// </summary>
    bool            m_bGradeCondition = false;

    string          mInvaildMatchText = string.Empty;

    TexInfo mTickerBG       = TaiManager.Instance.GetInfo("worldrank_schedule_list_ticketnum");
    TexInfo mTicketDisableBG= TaiManager.Instance.GetInfo("worldrank_schedule_list_ticketnum_disable");
    TexInfo mRewardBG       = TaiManager.Instance.GetInfo("worldrank_schedule_list_reward");

    /// <summary>
    /// Picks between m_BG and m_BGNONE in Draw; Update sets it false for each blocked state, while
    /// the base class's mEnable is set to true on every Update.
    /// </summary>
    bool    m_bEnable       = true;
    string  m_strGrade      = string.Empty;


    /// <summary>
    /// On a null competition it returns right after base construction, before the match text,
    /// disabled image and grade text are set.
    /// </summary>
    public UI_EventMatchScheduleEnterBtn(GuiControl parent, string ImageName, string DownImageName,
        TextureMgr.AlignOPT alignOpt, float marginx, float marginy, ConstEHeader.EHTYPE eType, EventMatchCompetitionInfo p_conpeition) :
        base(parent, ImageName, DownImageName, alignOpt, marginx, marginy, eType)
    {
        if (p_conpeition == null)
            return;

        m_Competition = p_conpeition;

        mInvaildMatchText = GetIsVaildMatchText();

        // The disabled image matches the button size chosen by the row: big for friendly matches,
        // regular otherwise.
        if (m_Competition.m_eEventMode == gs.EVENTMATCH_EVENT_MODE.EVENT_MODE_FRIENDLYMATCH)
            mDisableImageName = TaiManager.Instance.GetInfo("ios_eventmatch_join_big_btn_non");
        else
            mDisableImageName = TaiManager.Instance.GetInfo("ios_eventmatch_join_btn_non");

        // 응모 Play
        if ((m_Competition.m_eStartGrade == eCHAR_GRADE.GRADE_BEGINNER) && // 입문자
            (m_Competition.m_eLimitedGrade == eCHAR_GRADE.GRADE_RETIRE)) // 제한 없음
        {
            // Beginner through retire covers every grade, so the player is always eligible and the
            // text names the limit grade.
            m_bGradeCondition = true;
            m_strGrade = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("EventMode_EntryGrade_4"), 
                gs.gsString.UserGrade(m_Competition.m_eLimitedGrade));
        }
        else if (m_Competition.m_eStartGrade == m_Competition.m_eLimitedGrade)
        {
            // When start and limit are the same grade, only a player at exactly that grade is
            // eligible, and the text names that grade.
            if (RoomManager.Instance.MyPlayer.m_MyInfo.grade == (int)m_Competition.m_eStartGrade)
            {
                m_bGradeCondition = true;
            }

            m_strGrade = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("EventMode_EntryGrade_3_Button"),
                            gs.gsString.UserGrade(m_Competition.m_eStartGrade));
        }
        else if (RoomManager.Instance.MyPlayer.m_MyInfo.grade < (int)m_Competition.m_eStartGrade) // 개나리, 병장, 하사, 소위, 대위, 준장
        {
            // Grades are compared as integers against the player's grade, so the enum values must
            // rise with rank; for example, with start 3 and limit 5, a player at 2 lands here and
            // sees the start grade.
            m_strGrade = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("EventMode_EntryGrade_1_Button"),
                            gs.gsString.UserGrade(m_Competition.m_eStartGrade));
        }

        // 응모 Lock
        else if (RoomManager.Instance.MyPlayer.m_MyInfo.grade > (int)m_Competition.m_eLimitedGrade)
        {
            // With the same start 3 and limit 5, a player at 6 lands here and sees the limit
            // grade, and stays ineligible.
            m_strGrade = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("EventMode_EntryGrade_2_Button"),
                            gs.gsString.UserGrade(m_Competition.m_eLimitedGrade));
        }
        else if ((m_Competition.m_eStartGrade == eCHAR_GRADE.GRADE_BEGINNER) && // 제한 없음
                 (m_Competition.m_eLimitedGrade != eCHAR_GRADE.GRADE_RETIRE)) // 병장
        {
            // Reaching this branch means the player is at or below the limit, so a beginner-start
            // competition with a real limit is eligible and shows that limit.
            m_strGrade = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("EventMode_EntryGrade_2_Button"),
                            gs.gsString.UserGrade(m_Competition.m_eLimitedGrade));
            m_bGradeCondition = true;
        }
        else
        {
            // Only a non-beginner range that the player is inside reaches here, for example start
            // 3, limit 5 and player 4, which is eligible and shows the start grade.
            m_strGrade = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("EventMode_EntryGrade_1"),
                           gs.gsString.UserGrade(m_Competition.m_eStartGrade));
            m_bGradeCondition = true;
        }
        
        mAlpha = 0.0f;
    }

    public EventMatchCompetitionInfo Conpetition
    {
        get { return m_Competition; }
    }

    public override void Draw(Material mat)
    {
        float scale = TextureMgr.Instance.SCALE;
        Vector2 center = mRect.center;
        // Base drawing comes first, so the join background and state text are layered over it.
        base.Draw(mat);
        if (m_bEnable)
            TextureMgr.Instance.DrawInfo(m_BG, mRect.x, mRect.y, Vector2.one, Color.white, TextureMgr.AlignOPT.LEFT_TOP);
        else
            TextureMgr.Instance.DrawInfo(m_BGNONE, mRect.x, mRect.y, Vector2.one, Color.white, TextureMgr.AlignOPT.LEFT_TOP);

        if (m_eState == eState.COMPE_WAIT)
        {
            // Countdown to the start, shown only in the waiting state.
            TimeSpan remainTime = m_Competition.m_StartTime - TimeManager.Instance.GetCurrentTime();

            if (remainTime.TotalMinutes == 0 && remainTime.TotalSeconds > 0)
                remainTime.Add(new TimeSpan(0, 1, 0));

            string strInfo = string.Empty;

            // More than 24 hours uses the localised days, hours, minutes and seconds text;
            // otherwise it shows whole hours as HH:MM:SS, so 5h03m07s reads "05:03:07" and exactly
            // 24 hours reads "24:00:00".
            if (remainTime.TotalHours > 24)
                strInfo = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1364"), remainTime.Days,
                    remainTime.Hours, remainTime.Minutes, remainTime.Seconds);
            else
                strInfo = string.Format("{0:00}:{1:00}:{2:00}", Math.Floor(remainTime.TotalHours), remainTime.Minutes, remainTime.Seconds);
            TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y, strInfo, Color.black,
                TextureMgr.AlignOPT.CENTER_MID, 0, 1.3f, true, -1, bOutlineMode: true);
        }
        else if (m_eState == eState.COMPE_END)
        {
            TextureMgr.Instance.DrawFont("font20", center.x, center.y, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1322"), Color.black,
                TextureMgr.AlignOPT.CENTER_MID, 0, 1.4f, true, -1, bOutlineMode: true);
        }
        else if (m_eState == eState.COMPE_PLAYED)
        {
            // The played view shows rank and score, with a zero score replaced by localised text;
            // the reward box shows m_iRewardIndex unless m_iReward is 0, in which case it shows
            // "-".
            string strRank = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_207"), m_Competition.m_iRank);
            string strScore = m_Competition.m_iScore == 0 ? Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_576") : m_Competition.m_iScore.ToString();
            string strReward = m_Competition.m_iReward == 0 ? "-" : m_Competition.m_iRewardIndex.ToString();
            Vector2 textpos = new Vector2(96, 30);

            // A rank of 0 shows just "-" in place of the rank and score pair.
            if (m_Competition.m_iRank == 0)
                TextureMgr.Instance.DrawFont("font20", mRect.x + textpos.x * scale, (mRect.y + textpos.y * scale), "-", new Color(0.30f, 0.23f, 0.17f),
                    TextureMgr.AlignOPT.CENTER_MID, 0, 1.6f, true, -1, bOutlineMode: true);
            else
                TextureMgr.Instance.DrawFont("font20", mRect.x + textpos.x * scale, (mRect.y + textpos.y * scale), string.Format("{0} ({1})", strRank, strScore), 
                    new Color(0.30f, 0.23f, 0.17f), TextureMgr.AlignOPT.CENTER_MID, 0, 1.6f, true, -1, bOutlineMode: true);
            TextureMgr.Instance.DrawInfo(mRewardBG, center.x + 0 * scale, center.y + 18 * scale, TextureMgr.AlignOPT.CENTER_MID);
            TextureMgr.Instance.DrawFont("font20", center.x + 27 * scale, center.y + 25 * scale,
                strReward, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.35f, true, -1, bOutlineMode: true);
        }
        else if (m_eState == eState.COMPE_GRADE)
        {
            TextureMgr.Instance.DrawFont("font20", center.x, center.y,
     m_strGrade, Color.black, TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f, true, -1, bOutlineMode: true);
        }
        else if (m_eState == eState.COMPE_REST)
        {
            TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y,
                Singleton<LocalizedMgr>.Instance.GetLocalText("EventMode_EntryWait"), Color.black, TextureMgr.AlignOPT.CENTER_MID, 0, 1.4f, true, -1, bOutlineMode: true);
        }
        else
        {
            TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y,
                Singleton<LocalizedMgr>.Instance.GetLocalText("EventMode_EntryGame"), Color.black, TextureMgr.AlignOPT.CENTER_MID, 0, 1.4f, true, -1, bOutlineMode: true);
        }
    }

    /// <summary>
    /// The state restarts as playable on every frame and the checks run in priority order: ended,
    /// not yet started, grade out of range, then current minute outside the span. Always-open
    /// competitions return early, which skips the played check and base.Update.
    /// </summary>
    public override void Update(int timeElapsed)
    {
        m_eState = eState.COMPE_PLAY;
        mEnable = true;

        if (m_Competition.m_bAlwaysOpen)
        {
            return;
        }

        if (m_Competition.m_EndTime < TimeManager.Instance.GetCurrentTime())
        {
            m_bEnable = false;
            m_eState = eState.COMPE_END;
        }
        else if (m_Competition.m_StartTime >= TimeManager.Instance.GetCurrentTime())
        {
            m_bEnable = false;
            m_eState = eState.COMPE_WAIT;
        }
        else if ((int)m_Competition.m_eLimitedGrade < RoomManager.Instance.MyPlayer.m_MyInfo.grade ||
            (int)m_Competition.m_eStartGrade > RoomManager.Instance.MyPlayer.m_MyInfo.grade)
        {
            m_bEnable = false;
            m_eState = eState.COMPE_GRADE;
        }
        else if (TimeManager.Instance.GetCurrentTime().Minute < m_Competition.m_StartTimeSpan ||
            TimeManager.Instance.GetCurrentTime().Minute > m_Competition.m_EndTimeSpan)
        {
            m_bEnable = false;
            m_eState = eState.COMPE_REST;
        }

        // A competition already played overrides every earlier state and gets its own disabled
        // image.
        if (m_Competition.m_bPlay)
        {            
            mDisableImageName = TaiManager.Instance.GetInfo("worldrank_schedule_list_btn03");
            m_bEnable = false;
            m_eState = eState.COMPE_PLAYED;
        }

        base.Update(timeElapsed);
    }

    /// <summary>
    /// Same routing as the row's touch handler: the friendly lobby request, the entry popup for
    /// modes other than world career, and nothing more for world career; the current competition is
    /// set first so later screens can read it.
    /// </summary>
    public override void ClickAction()
    {
        Singleton<EventMatchManager>.Instance.CurrentCompetition = m_Competition;

        if (m_Competition.m_eEventMode == gs.EVENTMATCH_EVENT_MODE.EVENT_MODE_FRIENDLYMATCH)
        {
            LobbyActionMgr.Instance.mLastPlayGameMode = (int)GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_EVENTMATCH;

            CNetwork.Instance.GAME_REQ_FRIENDLY_MATCH_LOBBY_ENTER();
        }
        else if (m_Competition.m_eEventMode != gs.EVENTMATCH_EVENT_MODE.EVENT_MODE_WORLDCAREER)
        {
            string resultMessage = Singleton<EventMatchManager>.Instance.CheckState(m_Competition);
            new UI_EventMatchEntryPopupBG(true);
        }

        base.ClickAction();
    }

    /// <summary>
    /// Maps tournament indexes 1 to 3 to localised texts; any other index logs a warning and gives
    /// an empty string.
    /// </summary>
    public string GetIsVaildMatchText()
    {
        switch (m_Competition.m_iTournamentIndex)
        {
            case 1:
                return(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1599"));
            case 2:
                return(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1600"));
            case 3:
                return(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1601"));
            default:
                Singleton<LogManager>.Instance.LogWarning("Unknown MatchIndex(" + m_Competition.m_iTournamentIndex + ")");
                break;
        }

        return string.Empty;
    }
}

/// <summary>
/// Ranking button created only on multiplayer, non-friendly rows.
/// </summary>
public class UI_EventMatchRankingBtn : Gui2ImgBtn
{
    EventMatchCompetitionInfo m_Competition;

    public UI_EventMatchRankingBtn(GuiControl parent,
        TextureMgr.AlignOPT alignOpt, float marginx, float marginy, ConstEHeader.EHTYPE eType, EventMatchCompetitionInfo p_compeition) :
        base(parent, "ios_eventmatch_rank_btn", "ios_eventmatch_rank_btn_click", alignOpt, marginx, marginy, eType)
    {
        m_Competition = p_compeition;
    }

    /// <summary>
    /// A new ranking request goes to the server when the cached ranking belongs to another
    /// tournament or its update time has passed. Otherwise the seconds left until RankUpdateTime
    /// are stored in RankRemainTime, truncated by the int cast so 90.7 s becomes 90, and the
    /// ranking popup event is raised to show the cached data.
    /// </summary>
    public override void ClickAction()
    {
        Singleton<EventMatchManager>.Instance.CurrentCompetition = m_Competition;

        if (Singleton<EventMatchManager>.Instance.CurrentRankTournamentIndex != m_Competition.m_iTournamentIndex)
        {
            CNetwork.Instance.GAME_REQ_EVENTMATCH_RANK(m_Competition.m_iTournamentIndex);
        }
        else if (Singleton<EventMatchManager>.Instance.RankUpdateTime < TimeManager.Instance.GetCurrentTime())
        {
            CNetwork.Instance.GAME_REQ_EVENTMATCH_RANK(m_Competition.m_iTournamentIndex);
        }
        else
        {
            TimeSpan time1 = TimeSpan.FromSeconds(Singleton<EventMatchManager>.Instance.RankRemainTime);

            TimeSpan time2 =
               Singleton<EventMatchManager>.Instance.RankUpdateTime - TimeManager.Instance.GetCurrentTime();

            Singleton<EventMatchManager>.Instance.RankRemainTime = (int)time2.TotalSeconds;

            CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.RANKMATCHRANKPOPUPBG, "aavvv");
        }

        base.ClickAction();
    }

    /// <summary>
    /// Draws the button label at 22 units below the top and the participant count from m_iUserCount
    /// at 52 units, both centred horizontally.
    /// </summary>
    public override void Draw(Material mat)
    {
        base.Draw(mat);

        TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.y + 22 * SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1487"), Color.black,
            TextureMgr.AlignOPT.CENTER_MID, 0, 1.1f, true, -1, bOutlineMode: true);

        TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.y + 52 * SCALE, string.Format(
            Singleton<LocalizedMgr>.Instance.GetLocalText("EventMode_RankUser"), m_Competition.m_iUserCount), Color.white,
            TextureMgr.AlignOPT.CENTER_MID, 0, 0.83f, true, -1, bOutlineMode: true);
    }
}
