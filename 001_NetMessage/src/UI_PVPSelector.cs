/*
 * Full-screen PVP selection popup. The constructor creates up to three child controls: a
 * tournament button when round data exists for the player's clamped tournament grade, a PVP mode
 * button and a close button. It also loads the emblem for the player's ladder grade. Draw dims the
 * screen, draws the panel backgrounds, lets the base control draw, and then overlays grade, notice
 * and tournament details. The open-tournament details appear only when CheckOpenTournament passes
 * and a current tournament existed when the popup was built. Back key or gamepad button 0 release
 * closes the popup.
 */
using UnityEngine;
using System;

using gs;
using NetMessage;

public class UI_PVPSelector : GuiControl
{
    TexInfo m_imgBG = TaiManager.Instance.GetInfo("ios_tournament_popup_bg");
    TexInfo m_imgNormalBG = TaiManager.Instance.GetInfo("ios_tournament_r_bg_01");
    TexInfo m_imgTournamentBG = TaiManager.Instance.GetInfo("ios_tournament_r_bg_02");

    TexInfo m_imgCurrBG = TaiManager.Instance.GetInfo("ios_tournament_r_bg_state_1");
    TexInfo m_imgEnterInfoBG = TaiManager.Instance.GetInfo("ios_tournament_open");
    TexInfo m_imgEnteranceInfoBG = TaiManager.Instance.GetInfo("ios_tournament_r_bg_box");

    TexInfo m_imgLock = TaiManager.Instance.GetInfo("ios_img_shoppopup_lock");

    /// <summary>
    /// Number of tournament grade slots; valid indices run from 0 to MAX_GRADE - 1.
    /// </summary>
    const int MAX_GRADE = 7;

    /// <summary>
    /// Null when PVPTournamentMgr has no round for the clamped grade; in that case the tournament
    /// button and round title image are not created or drawn.
    /// </summary>
    PVPTournamentRoundData m_Round;
    TexInfo m_imgRound;
    TexInfo imgGradeEmblem;
    /// <summary>
    /// Ladder grade of the player; when null, no emblem or grade name is drawn.
    /// </summary>
    VersusGrade m_iMyGrade;

    /// <summary>
    /// Set once in the constructor, so a tournament appearing later does not enable the open
    /// section.
    /// </summary>
    bool m_blnEnter;
    
    public UI_PVPSelector(GuiControl parent)
    {
        // The control's rect covers the whole screen, so the dim overlay fills it.
        OriginalInfo pivot = TextureMgr.AdjRect(new Rect(0, 0, Screen.width, Screen.height));
        Init(parent, pivot);

        m_blnEnter = Singleton<PVPTournamentMgr>.Instance.CurrentTournament == null ? false : true;

        // Clamped into 0..6, e.g. -1 becomes 0 and 9 becomes 6.
        int nIndex = (int)Singleton<PVPTournamentMgr>.Instance.MyGrade;

        if (nIndex <= 0)
            nIndex = 0;
        else if (nIndex >= MAX_GRADE)
            nIndex = MAX_GRADE - 1; // 최고난이도는 우회

        m_Round = Singleton<PVPTournamentMgr>.Instance.GetPVPTournamentRound((gs.PVPTOURNAMENT_GRADE)nIndex);
        if (m_Round != null)
        {
            m_imgRound = TaiManager.Instance.GetInfo(m_Round.m_strImgName);
            // The tournament button is created only when round data was found.
            new UI_PVPSelectorTournamentBtn(this, ValueTester.GetValue(10 /*Index*/, -260) /*X*/,  ValueTester.GetValue(11/*Index*/, 40) /*Y*/, TextureMgr.AlignOPT.CENTER_MID);
        }

        new UI_MainGameModeBtnBase_PVP(this, ValueTester.GetValue(12/*Index*/, -260), ValueTester.GetValue(13/*Index*/, -130), TextureMgr.AlignOPT.CENTER_MID, false);

        new UI_PVPSelectorClose(this, TextureMgr.AlignOPT.RIGHT_MID, 30, -210);

        // Looks up the grade from the player's ladder points in the join info.
        m_iMyGrade = Singleton<PVPStreakInfoManager>.Instance.GetGradeIndex(
                                                RoomManager.Instance.MyPlayer.m_JoinInfo.ladderPoint);

        if (null != m_iMyGrade)
        {
            imgGradeEmblem = TaiManager.Instance.GetInfo(m_iMyGrade.m_strImgGradeEmblem);
        }
    }

    public override void Draw(Material mat)
    {
        float scale = TextureMgr.Instance.SCALE;

        // Black overlay at 60% alpha over the whole screen.
        TextureMgr.Instance.DrawSolidRect(mRect, new Color(0, 0, 0, 0.6f));

        // Popup background stretched 1.85 by 1.28 around the screen centre.
        TextureMgr.Instance.DrawInfo(this.m_imgBG, new Vector2(mRect.center.x, mRect.center.y),
            new Vector2(1.85f, 1.28f), Color.white, TextureMgr.AlignOPT.CENTER_MID);

        // Each offset from ValueTester.GetValue is multiplied by the texture scale, so positions
        // follow the screen scale.
        TextureMgr.Instance.DrawInfo(this.m_imgNormalBG, mRect.center.x + ValueTester.GetValue(16/*Index*/, 138) * scale, 
            mRect.center.y + ValueTester.GetValue(17/*Index*/, -130) * scale, TextureMgr.AlignOPT.CENTER_MID);

        TextureMgr.Instance.DrawInfo(this.m_imgTournamentBG, mRect.center.x + ValueTester.GetValue(18/*Index*/) * scale, 
            mRect.center.y + ValueTester.GetValue(19/*Index*/, 81) * scale, TextureMgr.AlignOPT.CENTER_MID);

        // The base control draws after the backgrounds and before the texts and images below, so
        // those appear on top of it.
        base.Draw(mat);

        TextureMgr.Instance.DrawFont("font20", 
            mRect.center.x + ValueTester.GetValue(20/*Index*/, 2) * scale,
            mRect.center.y + ValueTester.GetValue(21/*Index*/, -130) * scale,
            LocalizedMgr.Instance.GetLocalText("SOURCECODE_2387", true),
            gsColor.PistachioGreen, TextureMgr.AlignOPT.LEFT_MID, 0, 0.83f);

        if (null != m_iMyGrade)
        {
            // 등급
            TextureMgr.Instance.DrawInfo(this.imgGradeEmblem,
                        new Vector2(mRect.center.x + ValueTester.GetValue(22/*Index*/, -61) * scale, mRect.center.y + ValueTester.GetValue(23/*Index*/, -141) * scale), 
                        Vector2.one * 0.5f, Color.white, TextureMgr.AlignOPT.CENTER_MID);

            // 등급 이름
            TextureMgr.Instance.DrawFont("font20",
                            mRect.center.x + ValueTester.GetValue(50/*Index*/, -61) * scale,
                            mRect.center.y + ValueTester.GetValue(51/*Index*/, -88) * scale,
                            m_iMyGrade.GradeName_Origin, gsColor.LightYellow, TextureMgr.AlignOPT.CENTER_MID, 0, 0.83f);
        }

        // 대회가 오픈할떼, 출력
        if (Singleton<PVPTournamentMgr>.Instance.CheckOpenTournament() && m_blnEnter)
        {
            // The box and its notice text share X index 26, so the text is centred on the box
            // horizontally.
            TextureMgr.Instance.DrawInfo(this.m_imgEnterInfoBG, mRect.center.x + ValueTester.GetValue(26/*Index*/, -254) * scale, mRect.center.y + ValueTester.GetValue(27/*Index*/, 163) * scale, TextureMgr.AlignOPT.CENTER_MID);

            // 대회가 오픈될때 텍스트   
            TextureMgr.Instance.DrawFont("font20", mRect.center.x + ValueTester.GetValue(26/*Index*/, -254) * scale, mRect.center.y + ValueTester.GetValue(28/*Index*/, 155) * scale,
                LocalizedMgr.Instance.GetLocalText("Tournament_Mode_Notice04", true), gsColor.Lemon, TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f);
        }
        else
        {
            // When the tournament is not open or no current tournament existed at construction, a
            // gray closed notice is shown instead.
            TextureMgr.Instance.DrawFont("font20", mRect.center.x + ValueTester.GetValue(26/*Index*/, -254) * scale, mRect.center.y + ValueTester.GetValue(28/*Index*/, 155) * scale,
                LocalizedMgr.Instance.GetLocalText("Tournament_Mode_Notice03", true), Color.gray, TextureMgr.AlignOPT.CENTER_MID, 0, 0.87f);
        }

        // 설명글
        TextureMgr.Instance.DrawFont("font20", mRect.center.x + ValueTester.GetValue(30/*Index*/, 176) * scale, mRect.center.y + ValueTester.GetValue(31/*Index*/, 5) * scale,
                LocalizedMgr.Instance.GetLocalText("Tournament_Mode_Notice02", true), gsColor.PistachioGreen, TextureMgr.AlignOPT.CENTER_MID, 0, 0.83f);


        // 대회가 오픈할떼, 출력
        if (Singleton<PVPTournamentMgr>.Instance.CheckOpenTournament() && m_blnEnter)
        {
            // 참여인원 박스
            TextureMgr.Instance.DrawInfo(this.m_imgEnteranceInfoBG, mRect.center.x + ValueTester.GetValue(36/*Index*/, 258) * scale, mRect.center.y + ValueTester.GetValue(37/*Index*/, 116) * scale, TextureMgr.AlignOPT.CENTER_MID);

            // 참여인원수
            TextureMgr.Instance.DrawFont("font20", mRect.center.x + ValueTester.GetValue(36/*Index*/, 258) * scale, mRect.center.y + ValueTester.GetValue(38/*Index*/, 118) * scale,
                string.Format(LocalizedMgr.Instance.GetLocalText("Tournament_Mode_Notice06", true), Singleton<PVPTournamentMgr>.Instance.EntryMemberCount), gsColor.SmoothRed2, TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f);

            // 참가제한등급
            VersusGrade sGrade = Singleton<PVPStreakInfoManager>.Instance.GetGradeIndex(Singleton<PVPTournamentMgr>.Instance.CurrentTournament.MinGrade);
            // The minimum-grade line is skipped when the grade lookup returns null.
            if (sGrade != null)
            {
                string gradeName = sGrade.GradeName_Origin;

                TextureMgr.Instance.DrawFont("font20", mRect.center.x + ValueTester.GetValue(36/*Index*/, 258) * scale, mRect.center.y + ValueTester.GetValue(39/*Index*/, 146) * scale,
                string.Format(LocalizedMgr.Instance.GetLocalText("Tournament_Mode_Notice07", true), gradeName), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.2f);
            }
            
            // 이번주 대회 참여등급
            TextureMgr.Instance.DrawInfo(this.m_imgCurrBG, mRect.center.x + ValueTester.GetValue(32/*Index*/, 99) * scale, mRect.center.y + ValueTester.GetValue(33/*Index*/, 61) * scale, TextureMgr.AlignOPT.CENTER_MID);

            // 이번주 대회 참여등급내용
            TextureMgr.Instance.DrawFont("font20", mRect.center.x + ValueTester.GetValue(34/*Index*/, -36) * scale, mRect.center.y + ValueTester.GetValue(35/*Index*/, 62) * scale,
                LocalizedMgr.Instance.GetLocalText("Tournament_Mode_Notice05", true), Color.black, TextureMgr.AlignOPT.LEFT_MID, 0, 0.76f);

            // The round title image needs round data from the constructor.
            if (m_Round != null)
            {
                // 타이틀 이미지
                TextureMgr.Instance.DrawInfo(m_imgRound, mRect.center.x + ValueTester.GetValue(43/*Index*/, 24) * scale, mRect.center.y + ValueTester.GetValue(44/*Index*/, 131) * scale,
                                                TextureMgr.AlignOPT.CENTER_MID);
            }
        }
        else
        {
            // 열쇠 이미지
            TextureMgr.Instance.DrawInfo(m_imgLock, mRect.center.x + ValueTester.GetValue(45/*Index*/, 214) * scale, mRect.center.y + ValueTester.GetValue(46/*Index*/, 127) * scale, Vector2.one, new Color(1f, 1f, 1f, 0.6f), TextureMgr.AlignOPT.CENTER_MID);
        }
 
    }

    public override bool OnKeyEvent(KeyEvent e)
    {
        // Only the release of the back key or gamepad button 0 closes the popup.
        if (e.keyType == KeyEventType.BackKey_Up || e.keyType == KeyEventType.GamepadButton0_Up)
        {
            Destroy(false);
            // Returning true marks the key as handled; every other key returns false.
            return true;
        }

        return false;
    }
}
