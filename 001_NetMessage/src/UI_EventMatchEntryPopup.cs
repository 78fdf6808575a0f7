/*
 * Builds the event-match entry popup from the manager's current competition. The constructor works
 * out the grade-limit text and whether the player meets it, looks up the tournament's course data,
 * and builds the tee and hole summary in sDesc. It then sizes the popup to its background texture
 * and adds the reward-table, close and entry buttons. Update reloads the course map texture each
 * frame, and Draw lays out the title, period, rules, entry counts and total reward around the
 * child buttons.
 */
using UnityEngine;

public class UI_EventMatchEntryPopup : GuiControl
{
    #region Constructor & OnDestroy
    public UI_EventMatchEntryPopup(GuiControl parent, bool bShowBtn = true)
    {
        // Read from the manager rather than passed in. UI_EventMatchEntryPopupBG creates this
        // popup only when that value is not null, and every later step dereferences it.
        m_Competition = Singleton<EventMatchManager>.Instance.CurrentCompetition;

        // 등급 문자열 및 문자열 색상여부
        if (m_Competition.m_eStartGrade == NetMessage.eCHAR_GRADE.CHAR_LEGEND && m_Competition.m_eLimitedGrade == NetMessage.eCHAR_GRADE.CHAR_ECIEl)
        {
            // This pair of start and limit grades counts as met for every player, whatever their
            // own grade.
            m_bGradeCondition = true;
            m_strGrade = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("EventMode_EntryGrade_4"),
                gs.gsString.UserGrade(m_Competition.m_eLimitedGrade));
        }
        else if (m_Competition.m_eStartGrade == m_Competition.m_eLimitedGrade)
        {
            // When start and limit are equal, only a player of exactly that grade gets white text;
            // any other grade leaves m_bGradeCondition false and the text red.
            if (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.grade == (int)m_Competition.m_eStartGrade)
                m_bGradeCondition = true;
            m_strGrade = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("EventMode_EntryGrade_3"),
                gs.gsString.UserGrade(m_Competition.m_eStartGrade));
        }
        else if (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.grade < (int)m_Competition.m_eStartGrade)
        {
            // Grades are compared as ints, so this relies on the enum order matching the player's
            // grade number. A player below the start grade gets the start-grade text in red.
            m_strGrade = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("EventMode_EntryGrade_1"),
                gs.gsString.UserGrade(m_Competition.m_eStartGrade));
        }
        else if (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.grade > (int)m_Competition.m_eLimitedGrade)
        {
            // A player above the limit grade gets the limit-grade text in red.
            m_strGrade = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("EventMode_EntryGrade_2"),
                gs.gsString.UserGrade(m_Competition.m_eLimitedGrade));
        }
        else
        {
            // Reached only by a player inside the range, so the condition is always met. A LEGEND
            // start with a limit other than ECIEl shows the limit grade; other ranges show the
            // start grade. Example: if start casts to 2 and limit to 5, grade 3 lands here with
            // the EntryGrade_1 text, while grade 1 took the earlier branch in red.
            if (m_Competition.m_eStartGrade == NetMessage.eCHAR_GRADE.CHAR_LEGEND && m_Competition.m_eLimitedGrade != NetMessage.eCHAR_GRADE.CHAR_ECIEl)
            {
                m_strGrade = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("EventMode_EntryGrade_2"),
                    gs.gsString.UserGrade(m_Competition.m_eLimitedGrade));
                m_bGradeCondition = true;
            }
            else
            {
                m_strGrade = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("EventMode_EntryGrade_1"),
                    gs.gsString.UserGrade(m_Competition.m_eStartGrade));
                m_bGradeCondition = true;
            }
        }


        // Course Data
        Tournament tournment = Singleton<DivisionManager>.Instance.GetTournament(m_Competition.m_iTournamentIndex);
        // The tournament index leads to a course preset, the preset to course data, and that
        // data's course index to the index entry whose map image Update uses.
        mCourseData = CCourseData.Instance.GetCourseData((int)tournment.m_CoursePreset);
        mCourseIndexData = CCourseData.Instance.GetCourseIndexData(mCourseData.m_nCourseIndex);
        

        // 티샷 구역

        if (m_Competition.m_bTeeCustom)
        {
            // With equal min and max a single tee name is appended: distance mode asks the manager
            // for its tee, other modes use the tournament's tee. Otherwise the min–max range is
            // formatted and assigned to sDesc, which is still empty at this point.
            if (m_Competition.m_strEventTeeMin.Equals(m_Competition.m_strEventTeeMax))
            {
                if (m_Competition.m_eEventMode == gs.EVENTMATCH_EVENT_MODE.EVENT_MODE_DISTANCETEE)
                    sDesc += gs.gsString.TeeName(Singleton<EventMatchManager>.Instance.GetDistanceModeTee(m_Competition));
                else
                    sDesc += gs.gsString.TeeName(tournment.m_byTee);
            }
            else if (m_Competition != null)
                sDesc = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("Tournament_Match_Info02"), 
                    m_Competition.m_strEventTeeMin, m_Competition.m_strEventTeeMax);
        }
        else
            sDesc += gs.gsString.TeeName(tournment.m_byTee);

        // The separator is always added between the tee text and the hole text.
        sDesc += " / ";

        // 3, 6 and 9 holes have their own localized names. Any other count is written as the
        // number followed by a localized suffix, e.g. 18 becomes "18" plus that suffix.
        if (tournment.m_byHoleCount == 3)
            sDesc += Singleton<LocalizedMgr>.Instance.GetLocalText("HoleName_3");
        else if (tournment.m_byHoleCount == 6)
            sDesc += Singleton<LocalizedMgr>.Instance.GetLocalText("HoleName_6");
        else if (tournment.m_byHoleCount == 9)
            sDesc += Singleton<LocalizedMgr>.Instance.GetLocalText("HoleName_9");
        else
            sDesc = sDesc + tournment.m_byHoleCount.ToString() + Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_26");

        float SCALE = TextureMgr.Instance.SCALE;
        // The popup takes the size of its background texture and is centred in the parent. Init
        // runs before the child buttons are created with this popup as their parent.
        OriginalInfo info = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.CENTER_MID, 0, 0, m_BG.Width, m_BG.Height);
        Init(parent, info);
        // Children sit at margins from the popup's centre: reward table (0, 130), close button
        // (340, -250), entry button (0, 232).
        new UI_EventMatchEntryRewardTableBtn(this, TextureMgr.AlignOPT.CENTER_MID, 0, 130f);
        new UI_EventMatchEntryPopupCloseBtn(this, TextureMgr.AlignOPT.CENTER_MID, 340f, -250f);
        new UI_EventMatchEntryBtn(this, "ios_eventmatch_enter_bt_normal", "ios_eventmatch_enter_bt_click",
            TextureMgr.AlignOPT.CENTER_MID, 0, 232f, m_Competition);
    }

    #endregion

    #region Draw & Update

    /// <summary>
    /// Draws in a fixed order: background and top box, course map, title and period, the tee/hole
    /// summary, the rule rows as label/value pairs at x 362 and 580, then base.Draw for the
    /// buttons. Positions are unscaled pixels multiplied by SCALE.
    /// </summary>
    public override void Draw(Material mat)
    {
        float SCALE = TextureMgr.Instance.SCALE;

        // 대화상자 Background
        TextureMgr.Instance.DrawInfo(m_BG, mRect.x, mRect.y, Vector2.one, Color.white, TextureMgr.AlignOPT.LEFT_TOP);

        // 대화상자 Background Top Texture
        TextureMgr.Instance.DrawInfo(m_BGTop, mRect.center.x, mRect.y + 120 * SCALE,
            Vector2.one, Color.white, TextureMgr.AlignOPT.CENTER_TOP);

        // 코스 텍스쳐(맵이미지)
        TextureMgr.Instance.DrawInfo(mCourseTex, new Vector2(mRect.x + 140 * SCALE, mRect.y + 208 * SCALE), Vector2.one, Color.white, TextureMgr.AlignOPT.CENTER_MID);

        // 이벤트 타이틀
        TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.y + 43 * SCALE,
            Singleton<LocalizedMgr>.Instance.GetLocalText(m_Competition.m_strTitleKey), Color.white,
            TextureMgr.AlignOPT.CENTER_MID, 0, 1.1f);

        // 이벤트 기간
        if (m_Competition.m_bAlwaysOpen)
        {
            TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.y + 94 * SCALE,
            Singleton<LocalizedMgr>.Instance.GetLocalText("EventMode_Schedule_Always2"), Color.white,
            TextureMgr.AlignOPT.CENTER_MID, 0, 1.1f);
        }
        else if (m_Competition.m_StartTime.Month == m_Competition.m_EndTime.Month && m_Competition.m_StartTime.Day == m_Competition.m_EndTime.Day)
        {
            // Only month and day are compared, so a single date is shown when both match; the year
            // takes no part in the test or the text.
            string str = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("EventMode_Schedule_Title_2"),
                m_Competition.m_StartTime.Month, m_Competition.m_StartTime.Day);
            TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.y + 94 * SCALE,
                str, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.1f);
        }
        else
        {
            // Format arguments go in the order start month, start day, end month, end day.
            string str = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("EventMode_Schedule_Title"),
            m_Competition.m_StartTime.Month, m_Competition.m_StartTime.Day, m_Competition.m_EndTime.Month, m_Competition.m_EndTime.Day);
            TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.y + 94 * SCALE,
            str, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.1f);
        }



        // 티샷 및 홀 수
        TextureMgr.Instance.DrawFont("font20", mRect.x + 146 * SCALE, mRect.y + 324 * SCALE,
            sDesc, gs.gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 0, 1.08f);

        #region 참여정보 표시 부분
        // 게임 타입
        TextureMgr.Instance.DrawFont("font20", mRect.x + 362 * SCALE, mRect.y + 149 * SCALE,
            Singleton<LocalizedMgr>.Instance.GetLocalText("EventMode_PlayerType"), Color.white,
            TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f);

        // Any type other than multi is shown as single player.
        if (m_Competition.m_eGameType == gs.EVENTMATCH_GAME_TYPE.GAME_TYPE_MULTI)
            TextureMgr.Instance.DrawFont("font20", mRect.x + 580 * SCALE, mRect.y + 149 * SCALE,
            Singleton<LocalizedMgr>.Instance.GetLocalText("EventMode_MultiPlayer"), Color.white,
            TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f);
        else
            TextureMgr.Instance.DrawFont("font20", mRect.x + 580 * SCALE, mRect.y + 149 * SCALE,
            Singleton<LocalizedMgr>.Instance.GetLocalText("EventMode_SinglePlayer"), Color.white,
            TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f);

        // 게임 모드
        TextureMgr.Instance.DrawFont("font20", mRect.x + 362 * SCALE, mRect.y + 192 * SCALE,
            Singleton<LocalizedMgr>.Instance.GetLocalText("EventMode_GameType"), Color.white,
            TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f);

        TextureMgr.Instance.DrawFont("font20", mRect.x + 580 * SCALE, mRect.y + 192 * SCALE,
            Singleton<EventMatchManager>.Instance.GetEventMatchModeName(m_Competition, true), Color.white,
            TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f);

        // 등급제한
        TextureMgr.Instance.DrawFont("font20", mRect.x + 362 * SCALE, mRect.y + 235 * SCALE,
            Singleton<LocalizedMgr>.Instance.GetLocalText("EventMode_EntryGrade_Title"), Color.white,
            TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f);

        // m_bGradeCondition from the constructor chooses white or red for the grade text.
        TextureMgr.Instance.DrawFont("font20", mRect.x + 580 * SCALE, mRect.y + 235 * SCALE, m_strGrade,
            m_bGradeCondition ? Color.white : Color.red,
            TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f);

        // 참가횟수
        TextureMgr.Instance.DrawFont("font20", mRect.x + 362 * SCALE, mRect.y + 278 * SCALE,
            Singleton<LocalizedMgr>.Instance.GetLocalText("EventMode_EntryCount_Title"), Color.white,
            TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f);
        // An entry count of 0 shows a fixed localized text instead of a number. Otherwise the
        // remaining count is shown, e.g. 5 entries with 2 played gives 3.
        if (m_Competition.m_iEntryCount == 0)
        {

            TextureMgr.Instance.DrawFont("font20", mRect.x + 580 * SCALE, mRect.y + 278 * SCALE,
            Singleton<LocalizedMgr>.Instance.GetLocalText("EventMode_EntryCount_2"), Color.white,
            TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f);
        }
        else
        {
            TextureMgr.Instance.DrawFont("font20", mRect.x + 580 * SCALE, mRect.y + 278 * SCALE,
                string.Format(
                Singleton<LocalizedMgr>.Instance.GetLocalText("EventMode_EntryCount"), 
                m_Competition.m_iEntryCount - m_Competition.m_iPlayCount), Color.white,
                TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f);
        }

        // 참가인원
        TextureMgr.Instance.DrawFont("font20", mRect.x + 362 * SCALE, mRect.y + 320 * SCALE,
            Singleton<LocalizedMgr>.Instance.GetLocalText("EventMode_EntryUserCount_Title"),
            Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f);
        TextureMgr.Instance.DrawFont("font20", mRect.x + 580 * SCALE, mRect.y + 320 * SCALE,
            string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("EventMode_EntryUserCount"),
            m_Competition.m_iUserCount), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f);
        #endregion

        // 하단 컨트롤 Draw
        base.Draw(mat);

        // 누적 보상
        TextureMgr.Instance.DrawFont("font30", mRect.x + 280 * SCALE, mRect.y + 422 * SCALE,
            Singleton<LocalizedMgr>.Instance.GetLocalText("EventMode_TotalReward_Title"), Color.white,
            TextureMgr.AlignOPT.CENTER_MID, 0, 0.85f);
        // Drawn after base.Draw, so the total reward is painted over the child buttons, including
        // the reward-table button below the centre.
        TextureMgr.Instance.DrawFont("font30", mRect.x + 440 * SCALE, mRect.y + 424 * SCALE,
            m_Competition.m_iTotalReward.ToString(), new Color32(255, 234, 0, 255),
            TextureMgr.AlignOPT.CENTER_MID, 0, 1.02f);
    }

    /// <summary>
    /// Each frame the map texture is chosen: the competition's own image file when it uses a custom
    /// map, otherwise the map image of the course index found in the constructor. Draw uses
    /// whatever the last Update set.
    /// </summary>
    public override void Update(int timeElapsed)
    {
        if (null != m_Competition)
        {
            if (m_Competition.m_bMapCustom)
                mCourseTex = TaiManager.Instance.GetInfo(m_Competition.m_strMapImgFileName);
            else
                mCourseTex = TaiManager.Instance.GetInfo(mCourseIndexData.m_sCourseMapImage);
        }

        base.Update(timeElapsed);
    }

    public override void onDestroy()
    {
        base.onDestroy();
    }
    #endregion

    #region Declaration

    // Background
    private TexInfo m_BG = TaiManager.Instance.GetInfo("ios_eventmatch_enter_popup_bg");
    private TexInfo m_BGTop = TaiManager.Instance.GetInfo("ios_eventmatch_enter_box_01");
    private TexInfo m_BGScroll = TaiManager.Instance.GetInfo("ios_img_popup_chartbg");
    private TexInfo m_BGLine = TaiManager.Instance.GetInfo("ios_img_popup_bgline");

    // 설명 텍스트
    private string m_strGrade = string.Empty;
    /// <summary>
    /// Tee and hole summary, built once in the constructor and drawn under the course map.
    /// </summary>
    private string sDesc = string.Empty;

    // 코스 이미지
    private TexInfo mCourseTex;

    // 코스 데이터
    private CCourseDataEntity mCourseData;
    private CCourseIndexEntity mCourseIndexData;

    // 이벤트정보
    EventMatchCompetitionInfo m_Competition;

    // 등급제한기능 Red문자 체크
    bool m_bGradeCondition = false;
    #endregion
}
