/*
 * Shows the waiting-room clock for a gamble match and decides when the start countdown begins. The
 * constructor reads the minimum player count and the join cap, with the room's current tournament
 * taking precedence over the selected one. It takes the room's creation time as the reference and
 * clears LobbyLock. Each Update recomputes the time left as StartWaitingTime minus the time since
 * creation. A full room, or a timeout with enough players, creates UI_GambleMatchTeamStartcount. A
 * timeout with too few players shows a message box tied to the back-to-lobby event. Draw shows the
 * live mm:ss only in STEP_ONE.
 */
using System;
using UnityEngine;
using NetMessage;

public class UI_GambleMatchCounter : GuiControl
{
    int mCurrentUser = 0;

    public TexInfo m_RemainBG = TaiManager.Instance.GetInfo("ios_gamble_wait_count_bg");

    DateTime m_CurrTime = DateTime.MaxValue;
    TimeSpan m_RemainTime = TimeSpan.MaxValue;
    TimeSpan m_CountTime = TimeSpan.MaxValue;
    DateTime m_CreateRoomTime = DateTime.MaxValue;
    DateTime m_ResetRoomTime = DateTime.MaxValue;

    enum STEP
    {
        STEP_ONE,
        STEP_TWO,
        STEP_THREE,

        STEP_MAX
    };

    /// <summary>
    /// Starts at STEP_MAX and is set to STEP_ONE in the constructor; Update only ever moves it to
    /// STEP_THREE.
    /// </summary>
    STEP m_Step = STEP.STEP_MAX;

    int mMinUser = 2;
    int mMaxUser = 4;

    public UI_GambleMatchCounter(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
    {
        OriginalInfo info;
        info = TextureMgr.AdjRect(parent, alignOpt, marginx, marginy, m_RemainBG.Width, m_RemainBG.Height);

        Init(parent, info);

        m_Step = STEP.STEP_ONE;
        mMinUser = Singleton<GambleMatchManager>.Instance.MIN_PLAYER;
        // The selected tournament's JoinMax is the default cap, replaced below by the room's
        // current tournament when there is one.
        mMaxUser = LobbyActionMgr.Instance.SelectTournament.m_byJoinMax;

        m_CurrTime = Singleton<TimeManager>.Instance.GetCurrentTime();
        // Countdown reference point: the room's creation time, converted by TimeManager.SetTime.
        m_ResetRoomTime = Singleton<TimeManager>.Instance.SetTime(Singleton<RoomManager>.Instance.RoomInfo.roomCreatTime);

        if (Singleton<RoomManager>.Instance.CurTournament != null)
        {
            mMaxUser = Singleton<RoomManager>.Instance.CurTournament.m_byJoinMax;
        }

        mCurrentUser = Singleton<RoomManager>.Instance.GetPlayerCount();

        Singleton<GambleMatchManager>.Instance.LobbyLock = false;
    }

    public override void Update(int timeElapsed)
    {
        // UI_GambleMatchTeamStartcount sets this lock when it is created. That freezes the counter
        // once the start countdown exists and stops the full-room branch from spawning a second
        // countdown on the next frame.
        if (Singleton<GambleMatchManager>.Instance.LobbyLock == true)
        {
            base.Update(timeElapsed);
            return;
        }

		System.TimeSpan elapsed = Singleton<TimeManager>.Instance.GetCurrentTime() - m_ResetRoomTime;
        // Example: a StartWaitingTime of 60 s and a room made 45 s ago leave 15 s; a room made 70
        // s ago gives -10 s.
        m_RemainTime = Singleton<GambleMatchManager>.Instance.StartWaitingTime - elapsed;

        int tmpCurrUser = mCurrentUser;

        mCurrentUser = Singleton<RoomManager>.Instance.GetPlayerCount();

        // A full room starts the countdown at once, whatever the step or the time left.
        if (mCurrentUser == mMaxUser)
        {
            m_Step = STEP.STEP_THREE;

            new UI_GambleMatchTeamStartcount();

            base.Update(timeElapsed);
            return;
        }

        if (m_Step == STEP.STEP_ONE && m_RemainTime.TotalSeconds <= 0)
        {
            if (mCurrentUser >= mMinUser)
            {
                m_Step = STEP.STEP_THREE;

                new UI_GambleMatchTeamStartcount();

                base.Update(timeElapsed);
                return;
            }

            // Too few players when time runs out. Moving to STEP_THREE makes this branch fire only
            // once, and the clock is pinned at zero.
            m_Step = STEP.STEP_THREE;
            m_RemainTime = TimeSpan.Zero;

            CUtil.Instance.CreateMessageBoxOK(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2165"), ConstEHeader.EHTYPE.EVT_BACK_LOBBY);

            base.Update(timeElapsed);
            return;
        }

        base.Update(timeElapsed);
    }

    public override void Draw(Material mat)
    {
        float scale = TextureMgr.Instance.SCALE;

        // Only the Minutes and Seconds parts are shown, so 75 s reads 01:15.
        string countTimeString = string.Format("{0:00}:{1:00}", m_RemainTime.Minutes, m_RemainTime.Seconds);

        TextureMgr.Instance.DrawInfo(m_RemainBG, mRect.center.x, mRect.center.y, TextureMgr.AlignOPT.CENTER_MID);
        TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y + (-20 * GuiControl.SCALE), Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2162"),
                                        gs.gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 0, 0.83f, true, -1, true, false);

        if (m_Step == STEP.STEP_ONE)
        {
            TextureMgr.Instance.DrawFont("font55", mRect.center.x, mRect.center.y + (11 * GuiControl.SCALE), countTimeString, Color.white,
                                            TextureMgr.AlignOPT.CENTER_MID, 0, 0.81f, true, -1, true, false);
        }
        else
        {
            // Once out of STEP_ONE the clock always reads 00:00 instead of the stored remainder.
            countTimeString = "00:00";
            TextureMgr.Instance.DrawFont("font55", mRect.center.x, mRect.center.y + (11 * GuiControl.SCALE), countTimeString, Color.white,
                                            TextureMgr.AlignOPT.CENTER_MID, 0, 0.81f, true, -1, true, false);
        }
        base.Draw(mat);
    }




}
