/*
 * Draws the centred start window of the daily mission event. It shows a countdown to expireDate
 * that is recomputed every frame, one start button per level, a reminder toggle and a close
 * button. A start button closes the window and sends the chosen level to the server.
 */
using UnityEngine;
using NetMessage;
using System;

/// <summary>
/// Old GUI window of the daily mission event while it stands open to be started (mission state 2):
/// the time left until expireDate, a start button for each mission level, and the reminder check
/// (DailyMissionMgr.SetPush, scheduled by SetDefaultPushState). Starting closes the window; the start
/// answer asks for the mission list, whose answer opens UI_DailyMissionMain.
/// </summary>
public class UI_DailyMissionStand : GuiControl
{
    /// <summary>
    /// One start button is built for each level from 1 to this count.
    /// </summary>
    const int MISSION_LEVEL_COUNT = 3;

    TexInfo mBg;
    TexInfo mCheckOn;
    TexInfo mCheckOff;
    DateTime mExpireDate;
    UI_TextBtn mPushBtn;

    public UI_DailyMissionStand(GuiControl parent, DBTIMESTAMP expireDate)
    {
        float scale = TextureMgr.Instance.SCALE;
        mBg = TaiManager.Instance.GetInfo("daily_mission_stand_bg");
        mCheckOn = TaiManager.Instance.GetInfo("ios_icon_check_on");
        mCheckOff = TaiManager.Instance.GetInfo("ios_icon_check_off");
        // Converts the server timestamp once. Draw subtracts the current time from it each frame.
        mExpireDate = Singleton<TimeManager>.Instance.SetTime(expireDate);

        OriginalInfo rt = TextureMgr.AdjRect(parent.ControlRt, TextureMgr.AlignOPT.LEFT_TOP,
            (Screen.width / scale / 2) - (mBg.Width / 2),
            (Screen.height / scale / 2) - (mBg.Height / 2),
            mBg.Width, mBg.Height);
        Init(parent, rt);
        SetLayer(2);

        // Buttons sit 150 apart: levels 1, 2 and 3 get left margins 40, 190 and 340 at a top
        // margin of 200.
        for (int level = 1; level <= MISSION_LEVEL_COUNT; ++level)
        {
            new UI_TextBtn(this, "daily_button_yellow", "daily_button_brown", "Lv." + level,
                "Start_" + level, TextureMgr.AlignOPT.LEFT_TOP, 40f + 150f * (level - 1), 200f);
        }
        // Kept in a field so Draw can line the check image up with this button's centre.
        mPushBtn = new UI_TextBtn(this, "daily_button_silver", "daily_button_brown", Singleton<LocalizedMgr>.Instance.GetLocalText("DailyMission_Push"),
            "Push", TextureMgr.AlignOPT.LEFT_BOT, 70f, 20f);
        new UI_TextBtn(this, "daily_button_yellow", "daily_button_brown", Singleton<LocalizedMgr>.Instance.GetLocalText("DailyMission_Close"),
            "Close", TextureMgr.AlignOPT.RIGHT_BOT, 30f, 20f);
    }

    public override void Draw(Material mat)
    {
        TextureMgr.Instance.DrawSolidRect(0, 0, Screen.width, Screen.height, new Color(0, 0, 0, 0.3f));
        TextureMgr.Instance.DrawInfo(mBg, new Vector2(mRect.x, mRect.y), TextureMgr.AlignOPT.LEFT_TOP);
        TextureMgr.Instance.DrawFont("font30", mRect.center.x, mRect.y + 35 * GuiControl.SCALE,
            Singleton<LocalizedMgr>.Instance.GetLocalText("DailyMission_Title"), Color.white, TextureMgr.AlignOPT.CENTER_TOP);

        // Past the expiry the time left stays at zero.
        TimeSpan remain = mExpireDate - Singleton<TimeManager>.Instance.GetCurrentTime();
        if (remain < TimeSpan.Zero)
            remain = TimeSpan.Zero;
        // Hours come from TotalHours, so they can pass 24: 26 h 5 min 3 s shows "26:05:03".
        TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.y + 120 * GuiControl.SCALE,
            string.Format("{0:00}:{1:00}:{2:00}", (int)remain.TotalHours, remain.Minutes, remain.Seconds), gs.gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID);

        // Check state 1 draws the ticked box; any other state draws the empty one.
        TexInfo check = Singleton<DailyMissionMgr>.Instance.GetCheckState() == 1 ? mCheckOn : mCheckOff;
        TextureMgr.Instance.DrawInfo(check, new Vector2(mRect.x + 40 * GuiControl.SCALE, mPushBtn.ControlRt.center.y), TextureMgr.AlignOPT.CENTER_MID);

        base.Draw(mat);
    }

    protected override void RunEvent(GuiControl sender, string args)
    {
        if (args.StartsWith("Start_"))
        {
            Destroy(false);
            // Sends the level parsed from the event id: "Start_2" sends 2.
            Singleton<CNetwork>.Instance.GAME_REQ_DAILY_MISSION_START(ushort.Parse(args.Substring("Start_".Length)));
        }
        else if (args == "Push")
        {
            DailyMissionMgr mgr = Singleton<DailyMissionMgr>.Instance;
            // Flips the reminder: state 1 becomes 0, and anything else becomes 1.
            mgr.SetPush(mgr.GetCheckState() == 1 ? 0 : 1);
            // Runs after SetPush so the reminder schedule follows the new state.
            mgr.SetDefaultPushState();
        }
        else if (args == "Close")
        {
            Destroy(false);
        }
        else
        {
            base.RunEvent(sender, args);
        }
    }

    public override bool OnKeyEvent(KeyEvent e)
    {
        // The back key or gamepad button 0 closes the window, and the key is consumed.
        if (e.keyType == KeyEventType.BackKey_Up ||
            e.keyType == KeyEventType.GamepadButton0_Up)
        {
            Destroy(false);
            return true;
        }
        return false;
    }
}
