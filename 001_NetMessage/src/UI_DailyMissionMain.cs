/*
 * Builds and draws a centred daily mission window from DailyMissionMgr. The constructor makes the
 * reward box, one reward button for each finished mission, and the give-up and close buttons. It
 * also caches a reward icon per mission row. Draw reads the mission list again every frame for the
 * titles, progress, reward counts and done marks. RunEvent turns button ids back into reward,
 * give-up or close actions. Instance is set while a window is open and is cleared when that window
 * is destroyed.
 */
using UnityEngine;
using NetMessage;
using System.Collections.Generic;

/// <summary>
/// Old GUI window of the running daily mission event: the whole reward box (UI_DailyRewardAll) and
/// each sub mission of DailyMissionMgr.mMyMissionList with its progress and reward; a finished sub
/// mission (state 1) has its reward button, a taken one (state 2) is marked done. Instance is the
/// open window: the reward answers close it before asking for the list again.
/// </summary>
public class UI_DailyMissionMain : GuiControl
{
    /// <summary>
    /// Holds the open window, or null, so other code can reach it.
    /// </summary>
    public static UI_DailyMissionMain Instance;

    /// <summary>
    /// Unscaled layout. Row i starts CELL_Y + CELL_H * i from the window's top, and rows start
    /// CELL_X from its left edge.
    /// </summary>
    const float CELL_X = 300f;
    const float CELL_Y = 85f;
    const float CELL_H = 90f;

    TexInfo mBg;
    TexInfo mCellBg;
    TexInfo mDoneImg;
    /// <summary>
    /// Has one entry per row, in mMyMissionList order, so Draw finds row i's icon at index i.
    /// </summary>
    List<TexInfo> mRewardIcons = new List<TexInfo>();

    public UI_DailyMissionMain(GuiControl parent)
    {
        float scale = TextureMgr.Instance.SCALE;
        mBg = TaiManager.Instance.GetInfo("daily_mission_bg");
        mCellBg = TaiManager.Instance.GetInfo("daily_mission_cell");
        mDoneImg = TaiManager.Instance.GetInfo("ios_icon_check_on");

        // Centres the background in screen units divided by the texture scale.
        OriginalInfo rt = TextureMgr.AdjRect(parent.ControlRt, TextureMgr.AlignOPT.LEFT_TOP,
            (Screen.width / scale / 2) - (mBg.Width / 2),
            (Screen.height / scale / 2) - (mBg.Height / 2),
            mBg.Width, mBg.Height);
        Init(parent, rt);
        SetLayer(2);
        Instance = this;

        new UI_DailyRewardAll(this);

        DailyMissionMgr mgr = Singleton<DailyMissionMgr>.Instance;
        for (int i = 0; i < mgr.mMyMissionList.Count; ++i)
        {
            MissionInfo info = mgr.mMyMissionList[i];
            DailyMissionItem item = mgr.GetMission(info.missionId);
            // A null is still added when the mission data is missing, so later rows keep their
            // index.
            mRewardIcons.Add(item != null ? GetRewardIcon(item.mRewardType, item.mRewardValue) : null);
            // Only state 1 gets a reward button. Its event id carries the mission id, and its top
            // margin follows its row: for row 2 it is 85 + 90 * 2 + 20 = 285.
            if (info.state == 1)
            {
                new UI_TextBtn(this, "daily_button_yellow", "daily_button_brown", Singleton<LocalizedMgr>.Instance.GetLocalText("DailyMission_GetReward"),
                    "Reward_" + info.missionId, TextureMgr.AlignOPT.RIGHT_TOP, 30f, CELL_Y + CELL_H * i + 20f);
            }
        }

        new UI_TextBtn(this, "daily_button_silver", "daily_button_brown", Singleton<LocalizedMgr>.Instance.GetLocalText("DailyMission_GiveUp"),
            "GiveUp", TextureMgr.AlignOPT.LEFT_BOT, 30f, 20f);
        new UI_TextBtn(this, "daily_button_yellow", "daily_button_brown", Singleton<LocalizedMgr>.Instance.GetLocalText("DailyMission_Close"),
            "Close", TextureMgr.AlignOPT.RIGHT_BOT, 30f, 20f);
    }

    /// <summary>
    /// The reward picture of a reward type name, as the whole reward box shows it.
    /// </summary>
    TexInfo GetRewardIcon(string rewardType, int rewardValue)
    {
        // Matching ignores case. An unknown type gives null, and that row draws no icon.
        switch (rewardType.ToUpper())
        {
            case "ITEM": return TaiManager.Instance.GetInfo(gs.gsString.GetItemTextureName(rewardValue));
            case "STAR": return TaiManager.Instance.GetInfo("ios_img_popup_result_cash");
            case "GP": return TaiManager.Instance.GetInfo("ios_img_popup_result_gp");
            case "COIN": return TaiManager.Instance.GetInfo("ios_img_popup_result_coin");
            case "HEART": return TaiManager.Instance.GetInfo("ios_img_popup_result_drink");
            case "EXP": return TaiManager.Instance.GetInfo("ios_img_popup_result_exp");
        }
        return null;
    }

    public override void Draw(Material mat)
    {
        // Dims the whole screen behind the window.
        TextureMgr.Instance.DrawSolidRect(0, 0, Screen.width, Screen.height, new Color(0, 0, 0, 0.3f));
        TextureMgr.Instance.DrawInfo(mBg, new Vector2(mRect.x, mRect.y), TextureMgr.AlignOPT.LEFT_TOP);
        TextureMgr.Instance.DrawFont("font30", mRect.center.x, mRect.y + 35 * GuiControl.SCALE,
            Singleton<LocalizedMgr>.Instance.GetLocalText("DailyMission_Title"), Color.white, TextureMgr.AlignOPT.CENTER_TOP);

        DailyMissionMgr mgr = Singleton<DailyMissionMgr>.Instance;
        // The VIP flag is passed to GetRewardCount, so the shown count can differ for VIP members.
        bool vip = Singleton<VIPManager>.Instance.IsVipMember(true, false);
        for (int i = 0; i < mgr.mMyMissionList.Count; ++i)
        {
            MissionInfo info = mgr.mMyMissionList[i];
            DailyMissionItem item = mgr.GetMission(info.missionId);
            float x = mRect.x + CELL_X * GuiControl.SCALE;
            float y = mRect.y + (CELL_Y + CELL_H * i) * GuiControl.SCALE;

            TextureMgr.Instance.DrawInfo(mCellBg, new Vector2(x, y), TextureMgr.AlignOPT.LEFT_TOP);
            TextureMgr.Instance.DrawFont("font20", x + 20 * GuiControl.SCALE, y + 25 * GuiControl.SCALE,
                mgr.GetTitle(info.missionId), Color.white, TextureMgr.AlignOPT.LEFT_MID);
            if (item != null)
            {
                // Progress is capped at the goal: progress 7 of 5 shows "5/5".
                TextureMgr.Instance.DrawFont("font20", x + 20 * GuiControl.SCALE, y + 60 * GuiControl.SCALE,
                    string.Format("{0}/{1}", Mathf.Min(info.progress, item.mMissionCount), item.mMissionCount), gs.gsColor.Orange, TextureMgr.AlignOPT.LEFT_MID);
            }
            if (mRewardIcons[i] != null)
            {
                TextureMgr.Instance.DrawInfo(mRewardIcons[i], new Vector2(x + 330 * GuiControl.SCALE, y + 45 * GuiControl.SCALE),
                    new Vector2(0.6f, 0.6f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
            }
            TextureMgr.Instance.DrawFont("font20OutLine", x + 400 * GuiControl.SCALE, y + 45 * GuiControl.SCALE,
                "x" + mgr.GetRewardCount(info.missionId, vip), Color.white, TextureMgr.AlignOPT.RIGHT_MID);
            // Shows the taken mark for state 2.
            if (info.state == 2)
            {
                TextureMgr.Instance.DrawInfo(mDoneImg, new Vector2(mRect.xMax - 80 * GuiControl.SCALE, y + 45 * GuiControl.SCALE), TextureMgr.AlignOPT.CENTER_MID);
            }
        }

        base.Draw(mat);
    }

    protected override void RunEvent(GuiControl sender, string args)
    {
        if (args.StartsWith("Reward_"))
        {
            // Recovers the mission id from the event id: "Reward_12" sends 12.
            Singleton<CNetwork>.Instance.GAME_REQ_DAILY_MISSION_GET_REWARD(ushort.Parse(args.Substring("Reward_".Length)));
        }
        else if (args == "GiveUp")
        {
            // The window closes before the give-up request goes out.
            Destroy(false);
            Singleton<CNetwork>.Instance.GAME_REQ_DAILY_MISSION_GIVE_UP();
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
        // The back key or gamepad button 0 closes the window, and returning true consumes the key.
        if (e.keyType == KeyEventType.BackKey_Up ||
            e.keyType == KeyEventType.GamepadButton0_Up)
        {
            Destroy(false);
            return true;
        }
        return false;
    }

    public override void onDestroy()
    {
        // Instance is cleared only if it still points here, so a newer window's reference is kept.
        if (Instance == this)
            Instance = null;
        base.onDestroy();
    }
}
