/*
 * A team-move button for a friendly match room. It asks the server to move the local player to the
 * team it was built for. The constructor hides it when the local player is missing from the real
 * room; otherwise it picks team A's or the other team's images. Update re-decides visibility every
 * frame: the button is hidden when the player is missing, the target team is full, the target is
 * already the player's team, or the lobby is locked. It is also disabled while the cooldown
 * started by SetBlock has time left.
 */
using System;
using UnityEngine;

public class UI_FriendlyMatchTeamMoveBtnBase : Gui2ImgBtn
{
    NetMessage.eSLOT_TEAM m_eMoveTeam;
    /// <summary>
    /// End of the team-change cooldown. It starts at DateTime.MinValue, so until SetBlock runs the
    /// remaining time is negative and the button stays enabled.
    /// </summary>
    DateTime m_CurrTime = DateTime.MinValue;
    TimeSpan m_RemainTime = TimeSpan.MaxValue;

    public UI_FriendlyMatchTeamMoveBtnBase(GuiControl parent, NetMessage.eSLOT_TEAM moveteam, TextureMgr.AlignOPT align, float marginx, float marginY)
            : base(parent, "ios_btn_friend_move_01", "ios_btn_friend_move_01", align, marginx, marginY, ConstEHeader.EHTYPE.UIFRIENLYMATCH_ROOM, 1.00f)
    {

        //캐릭터가 없을수도있다.
        if (Singleton<RealRoomManager>.Instance.GetPlayerByLoginId(Singleton<RoomManager>.Instance.MyPlayer.LoginID) == null)
        {
            // Leaves the target team unset and keeps the image names from the base constructor.
            // Update keeps hiding the button for as long as the player is missing.
            Hide();
            return;
        }

        m_eMoveTeam = moveteam;
        if (m_eMoveTeam == NetMessage.eSLOT_TEAM.A)
        {
            mImageName = TaiManager.Instance.GetInfo("ios_btn_friend_move_01");
            mDownImageName = TaiManager.Instance.GetInfo("ios_btn_friend_move_01");
            mDisableImageName = TaiManager.Instance.GetInfo("ios_btn_friend_move_01_non");
        }
        else
        {
            mImageName = TaiManager.Instance.GetInfo("ios_btn_friend_move_02");
            mDownImageName = TaiManager.Instance.GetInfo("ios_btn_friend_move_02");
            mDisableImageName = TaiManager.Instance.GetInfo("ios_btn_friend_move_02_non");
        }
    }

    public override void Update(int timeElapsed)
    {

        // the waiting room's players are the real room's, as the constructor reads them
        if (Singleton<RealRoomManager>.Instance.GetPlayerByLoginId(Singleton<RoomManager>.Instance.MyPlayer.LoginID) == null)
        {
            Hide();
            base.Update(timeElapsed);
            return;
        }

        int currentcount = Singleton<RealRoomManager>.Instance.GetPlayerTeamCount(m_eMoveTeam);

        FriendlyMatchRemake remakeInfo = Singleton<FriendlyMatchRemakeMgr>.Instance.GetGameTypeData(gs.FRIENDLY_MATCH_REMAKE_TYPE.FRIENDLY_MATCH_REMAKE_TYPE_TEAM);
        // Each team gets half of the remake data's JoinMax, so JoinMax 8 allows 4 per team;
        // without that data the cap is 5.
        int maxcount = remakeInfo == null ? 5 : remakeInfo.JoinMax / 2;


        if (IsShow() == true)
        {
            // A full target team, or the team the player is already on, hides the button. The show
            // branch below tests the reverse conditions, so visibility only flips when these
            // change.
            if (currentcount >= maxcount || m_eMoveTeam == (NetMessage.eSLOT_TEAM)Singleton<RoomManager>.Instance.MyPlayer.m_JoinInfo.team)
            {
                Hide();
                base.Update(timeElapsed);
                return;
            }
        }

        if (IsShow() == false && currentcount < maxcount && m_eMoveTeam != (NetMessage.eSLOT_TEAM)Singleton<RoomManager>.Instance.MyPlayer.m_JoinInfo.team)
        {
            Show();
        }

        // The lobby lock overrides the show decision made above for this frame.
        if (Singleton<TeamMatchManager>.Instance.m_bLobbyLock == true && IsShow())
        {
            Hide();
        }

        // Remaining cooldown is end time minus now. With the MinValue starting point the
        // difference is hugely negative, which counts as expired.
        if (m_CurrTime - Singleton<TimeManager>.Instance.GetCurrentTime() > TimeSpan.MinValue)
        {
            m_RemainTime = m_CurrTime - Singleton<TimeManager>.Instance.GetCurrentTime();
        }
        else
        {
            m_RemainTime = TimeSpan.MinValue;
        }

        // Enable is written only when it must change: time left disables the button, and zero or
        // less re-enables it.
        if (m_RemainTime.TotalMilliseconds > 0 && Enable == true)
        {
            Enable = false;
        }
        else if (m_RemainTime.TotalMilliseconds <= 0 && Enable == false)
        {
            Enable = true;
        }

        base.Update(timeElapsed);
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);

        // The label's horizontal offset depends on which team the button targets; it is read from
        // ValueTester entries and scaled.
        float addX = (m_eMoveTeam == NetMessage.eSLOT_TEAM.A)
                    ? ValueTester.GetValue(10) * GuiControl.SCALE
                    : ValueTester.GetValue(11) * GuiControl.SCALE;

        TextureMgr.Instance.DrawFont("font20", mRect.center.x + addX, mRect.center.y
            , Singleton<LocalizedMgr>.Instance.GetLocalText("Buddy_Match_19", false), Color.black,
            TextureMgr.AlignOPT.CENTER_MID, 0, 0.87f, true, -1, true, false);
    }

    public void SetBlock()
    {
        // Starts the cooldown at now plus TeamMatchManager's refresh interval; Update keeps the
        // button disabled until then.
        m_CurrTime = Singleton<TimeManager>.Instance.GetCurrentTime() + Singleton<TeamMatchManager>.Instance.TimeTeamChangeRefresh;
    }

    public override void ClickAction()
    {
        // Asks the server to move the local player to m_eMoveTeam before the base click handling
        // runs.
        Singleton<CNetwork>.Instance.GAME_REQ_ROOM_TEAMCHANGE(m_eMoveTeam);
        base.ClickAction();
    }
}
