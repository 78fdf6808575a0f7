/*
 * A full-screen countdown shown before a gamble match starts. The constructor attaches it to the
 * canvas and sets the deadline to now plus StartWaitingTime. It also sets LobbyLock, which freezes
 * UI_GambleMatchCounter. When the deadline passes, only the room master clears the lock, sends the
 * start request and destroys this control. Draw lays a nearly transparent full-screen rectangle
 * and shows the seconds left as one or two digit images.
 */
using System;
using System.Linq;
using UnityEngine;
using NetMessage;

public class UI_GambleMatchTeamStartcount : GuiControl
{
    TimeSpan StartTimer = TimeSpan.MaxValue;
    TimeSpan StartRemainTimer = TimeSpan.MaxValue;
    DateTime StartGameTime = DateTime.MinValue;

    public TexInfo m_CountBG = TaiManager.Instance.GetInfo("world_readynum_bg");
    /// <summary>
    /// Indexed by digit, so m_CountNum[7] is the image for 7.
    /// </summary>
    public TexInfo[] m_CountNum = new TexInfo[10] { TaiManager.Instance.GetInfo("vs_ready_number_0"),TaiManager.Instance.GetInfo("vs_ready_number_1"),
													TaiManager.Instance.GetInfo("vs_ready_number_2"),TaiManager.Instance.GetInfo("vs_ready_number_3"),
													TaiManager.Instance.GetInfo("vs_ready_number_4"),TaiManager.Instance.GetInfo("vs_ready_number_5"),
													TaiManager.Instance.GetInfo("vs_ready_number_6"),TaiManager.Instance.GetInfo("vs_ready_number_7"),
													TaiManager.Instance.GetInfo("vs_ready_number_8"),TaiManager.Instance.GetInfo("vs_ready_number_9")};
    

    public UI_GambleMatchTeamStartcount()
    {
        OriginalInfo info;
        info = TextureMgr.AdjRect(new Rect(0, 0, Screen.width, Screen.height));

        Init(GuiManager.Instance.Canvas, info);

        StartTimer = Singleton<GambleMatchManager>.Instance.StartWaitingTime;
        StartGameTime = Singleton<TimeManager>.Instance.GetCurrentTime();
        // The deadline is now plus the same StartWaitingTime the waiting counter uses.
        StartGameTime = StartGameTime.Add(StartTimer);

        Singleton<GambleMatchManager>.Instance.LobbyLock = true;
    }

    public override void Update(int timeElapsed)
    {
        StartRemainTimer = StartGameTime - Singleton<TimeManager>.Instance.GetCurrentTime();

        if (StartRemainTimer.TotalMilliseconds <= 0)
        {
            // Only the room master sends the start. Other clients return here on every frame and
            // keep showing the overlay.
            if (Singleton<RoomManager>.Instance.IsMaster(Singleton<RoomManager>.Instance.MyPlayer.UniqueID) == false)
                return;

            Singleton<GambleMatchManager>.Instance.LobbyLock = false;

            //스타트 예약을 걸어두자 : 한번호출해야하니까...
            Singleton<CNetwork>.Instance.SetBlockReservation(22034, true);   //넣어주고 GameStart에서 뺀다.
            // The request is sent once, because Destroy removes this control before another Update
            // can reach it.
            Singleton<CNetwork>.Instance.GAME_REQ_ROOM_START();

            Destroy(false);
        }
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);

        TextureMgr.Instance.DrawSolidRect(new Rect(0.0f, 0.0f, Screen.width, Screen.height), new Color(0.0f, 0.0f, 0.0f, 0.01f));

        if (StartRemainTimer.TotalSeconds < 100 && StartRemainTimer.TotalSeconds >= 0)
        {
            // Seconds are rounded up and capped: 4.3 s shows 5, 0.2 s shows 1, and 99.5 s shows
            // 99.
            int remainTime = Mathf.Min((int)(StartRemainTimer.TotalSeconds) + 1, 99);

            DrawNum(remainTime, Screen.width / 2, Screen.height / 2);
        }
    }

    public void DrawNum(int num, float x, float y)
    {
        float scale = TextureMgr.Instance.SCALE;

        // Splits the number into digits, e.g. 42 gives tens 4 and ones 2.
        int numTens = (int)(num / 10);
        int numAll = (int)(num % 10);

        if (numTens > 10)
            return;

        int _xvalue = 0;
        int _yvalue = 0;
        TextureMgr.Instance.DrawInfo(m_CountBG, x + _xvalue * scale, y + _yvalue * scale, TextureMgr.AlignOPT.CENTER_MID);

        // A single digit is centred. Two digits put the tens 36 scaled units left of centre and
        // the ones right after the tens image's width.
        if (numTens == 0)
        {
            TextureMgr.Instance.DrawInfo(m_CountNum[numAll], x + _xvalue * scale, y + _yvalue * scale, TextureMgr.AlignOPT.CENTER_MID);
        }
        else
        {
            TextureMgr.Instance.DrawInfo(m_CountNum[numTens], x + (_xvalue - 36) * scale, y + _yvalue * scale, TextureMgr.AlignOPT.CENTER_MID);

            TextureMgr.Instance.DrawInfo(m_CountNum[numAll], x + (_xvalue - 36 + m_CountNum[numTens].Width) * scale, y + _yvalue * scale, TextureMgr.AlignOPT.CENTER_MID);
        }
    }
}
