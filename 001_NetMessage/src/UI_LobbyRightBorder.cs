/*
 * Right-hand lobby panel whose children depend on room type. World-rank rooms get a rank counter;
 * guild-match rooms get start and refresh buttons plus ticket and round-timer graphics; other
 * rooms get a start button. The constructor registers the panel with LobbyActionMgr and builds
 * these children, and Refresh tears them down and rebuilds them. AddScrollMenu and the
 * refresh_guild_memberlist event replace the player list while reusing or creating the shared
 * scrollbar. Update drives button visibility and, in guild matches, sends the room start once the
 * round time passes. Draw shows the player count against the room limit.
 */
using UnityEngine;
using NetMessage;
using System;

public class UI_LobbyRightBorder : UI_RightBorder3
{
    public enum TapIndex : int
    {
        LOBBY = 0,
        FRIEND = 1,
        GUILD = 2,
    }

    protected Gui2ImgBtnScrollY2 m_ScrollMenu = null;
    protected GuiScrollImgY m_ScrollImg = null;

    GuiControl mStartBtn;
    GuiControl mRefreshBtn;
    GuiControl mSelectAllBtn;

    public UI_LobbyRightBorderBtnSet m_RightBorderBtnSet = null;
    /// <summary>
    /// Stays -1 until AddScrollMenu records the first tab.
    /// </summary>
    protected int m_nTapNum = -1;
    /// <summary>
    /// The room limit shown in Draw: a fixed 10 for world rank, otherwise the current tournament's
    /// join maximum.
    /// </summary>
    int m_nMaxPlayerCount;
    TexInfo mTicketImg;
    TexInfo mRemainTimeBG;
    string mGuildRankStr;

    public UI_LobbyRightBorder(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx,
         float marginy, int loopCount)
        : base(parent, alignOpt, marginx, marginy, loopCount)
    {
        LobbyActionMgr.Instance.LobbyRightBorder = this;
        CreateChildControl();

        if (Singleton<RoomManager>.Instance.IsWorldRank() == true)
            m_nMaxPlayerCount = 10;
        else
            m_nMaxPlayerCount = Singleton<RoomManager>.Instance.CurTournament.m_byJoinMax;
    }

    public override void Refresh()
    {
        base.Refresh();

        // Nulling both references makes the next AddScrollMenu create a new list and scrollbar
        // rather than reuse the old objects.
        DelChild();
        m_ScrollMenu = null;
        m_ScrollImg = null;
        CreateChildControl();
    }

    protected void CreateChildControl()
    {
        // The button set's constructor calls LobbyActionMgr.ClickActionTapBtn(0), so building the
        // children also selects the first tab.
        m_RightBorderBtnSet = new UI_LobbyRightBorderBtnSet(this, TextureMgr.AlignOPT.RIGHT_TOP, 0f, 7f);

        if(Singleton<RoomManager>.Instance.IsWorldRank() == true)
            new UI_LobbyWorldRankCounter(this, TextureMgr.AlignOPT.LEFT_TOP, 103f, 38f);
        else if (Singleton<RoomManager>.Instance.IsGuildMatchGame() == true)
        {
            mStartBtn = new UI_LobbyStartGameBtn(this, TextureMgr.AlignOPT.CENTER_BOT, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_148", false),
                "font30", Color.black, Color.white, -75.0f, 7f, ConstEHeader.EHTYPE.UI_BT_Start);

            mRefreshBtn = new UI_LobbyRefreshBtn(this, TextureMgr.AlignOPT.CENTER_BOT, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_972", false), "font30",
                Color.black, Color.white, 170.0f, 7f, ConstEHeader.EHTYPE.UI_BT_Character_Refresh);

            mTicketImg = TaiManager.Instance.GetInfo("guild_match_vs_icon");
            mRemainTimeBG = TaiManager.Instance.GetInfo("guild_match_wait_time_bg");

            // The guild round timer is reset whenever these children are built, including on
            // Refresh.
            Singleton<GuildMatchMgr>.Instance.ResetRoundStartTime();

        }
        else
        {
            mStartBtn = new UI_LobbyStartGameBtn(this, TextureMgr.AlignOPT.CENTER_BOT, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_148", false),
                "font30", Color.black, Color.white, 0f, 7f, ConstEHeader.EHTYPE.UI_BT_Start);
        }
    }

    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);

        if (Singleton<RoomManager>.Instance.IsWorldRank() == true)
            return;

        if (Singleton<RoomManager>.Instance.IsGuildMatchGame() == true)
        {
            // A negative duration means the round start time has passed. mRoundStartCheck is
            // cleared before the request, so only one start is sent per armed round.
            TimeSpan tDuration = Singleton<GuildMatchMgr>.Instance.mRoundStartTime - Singleton<TimeManager>.Instance.GetCurrentTime();

            if (Singleton<GuildMatchMgr>.Instance.mRoundStartCheck == true && tDuration.TotalSeconds < 0)
            {
                Singleton<GuildMatchMgr>.Instance.mRoundStartCheck = false;
                Singleton<CNetwork>.Instance.GAME_REQ_ROOM_START();
            }
        }

        if (mRefreshBtn != null && Singleton<RoomManager>.Instance.IsGuildMatchGame() == true)
        {
            // 방장이면
            if (Singleton<RoomManager>.Instance.MyPlayer.GetJoinInfo().roomMaster == 1)
                mRefreshBtn.Show();
            else
                mRefreshBtn.Hide();
        }

        if (mStartBtn != null)
        {
            // Guild matches return here because their start comes from the timer above. With one
            // player the button hides; otherwise it shows only on lobby tab 0 and only for the
            // room master.
            if (Singleton<RoomManager>.Instance.IsGuildMatchGame() == true)
                return;
            else if (Singleton<RoomManager>.Instance.GetPlayerCount() == 1)
                mStartBtn.Hide();
            else if (LobbyActionMgr.Instance.mSelectLobbyTap == 0
                && Singleton<RoomManager>.Instance.IsMaster(Singleton<RoomManager>.Instance.MyPlayer.UniqueID))
                mStartBtn.Show();
            else
                mStartBtn.Hide();
        }
    }

    public void AddScrollMenu(int nTapNum)
    {
        if (m_ScrollMenu != null)
        {
            m_ScrollMenu.DestroyCtrl(false);
            m_ScrollMenu = null;
        }

        // Only the LOBBY tab yields a list, and the lines below read its height, so this method
        // expects TapIndex.LOBBY.
        m_ScrollMenu = FactoryScrollMenu(nTapNum);

        // The scrollbar is created once, at x 503 beside the 530-wide list. After that it is only
        // re-initialised with the new list's height.
        if (m_ScrollImg == null)
            m_ScrollImg = new GuiScrollImgY(this, TextureMgr.AlignOPT.LEFT_TOP, 503f, 78f, 10f, 390f, m_ScrollMenu.ControlRt.height);
        else
            m_ScrollImg.SetInit(m_ScrollMenu.ControlRt.height);

        m_ScrollMenu.ScrollImg = m_ScrollImg;

        m_nTapNum = nTapNum;
    }

    protected Gui2ImgBtnScrollY2 FactoryScrollMenu(int nTapNum)
    {
        switch (nTapNum)
        {
            case (int)TapIndex.LOBBY:
                if (Singleton<RoomManager>.Instance.IsWorldRank() == true)
                    return new UI_LobbyWorldRankScroll(this, TextureMgr.AlignOPT.LEFT_TOP, 53f, 78f, 530f, 390f);
                else if (Singleton<RoomManager>.Instance.IsGuildMatchGame() == true)
                    return new UI_LobbyGuildMatchScroll(this, TextureMgr.AlignOPT.LEFT_TOP, 53f, 78f, 530f, 390f);
                else
                    return new UI_LobbyLobbyScroll(this, TextureMgr.AlignOPT.LEFT_TOP, 53f, 78f, 530f, 390f);
            case (int)TapIndex.FRIEND:
                return null;
            case (int)TapIndex.GUILD:
                return null;
        }

        return null;
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);

        if (Singleton<RoomManager>.Instance.IsGuildMatchGame() == true)
        {
            TextureMgr.Instance.DrawInfo(mTicketImg,
                    new Vector2(mRect.x + (48.0f * SCALE), mRect.y + (16.0f * SCALE)), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);

            TextureMgr.Instance.DrawFont("font20", mRect.x + 135f * SCALE, mRect.y + 36f * SCALE, Singleton<GuildMatchMgr>.Instance.mTicketCount.ToString(),
                Color.white, TextureMgr.AlignOPT.CENTER_MID);

            TextureMgr.Instance.DrawInfo(mRemainTimeBG,
                  new Vector2(mRect.x + (193.0f * SCALE), mRect.y + (20.0f * SCALE)), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);

            // Minutes and Seconds are TimeSpan components, so 2 min 5 s shows 02:05, and 1 h 2 min
            // 5 s also shows 02:05.
            TimeSpan tMinuteSecon = Singleton<GuildMatchMgr>.Instance.mRoundStartTime - Singleton<TimeManager>.Instance.GetCurrentTime();

            string strTime = string.Format("{0:00}:{1:00}", tMinuteSecon.Minutes, tMinuteSecon.Seconds);

            TextureMgr.Instance.DrawFont("font20_Main", mRect.x + 206f * SCALE, mRect.y + 36f * SCALE, strTime,
                        gs.gsColor.Orange, TextureMgr.AlignOPT.LEFT_MID);
            
        }

        int playerCount = Singleton<RoomManager>.Instance.PlayerCount;
        int openPlayerCount = m_nMaxPlayerCount;

        // For example, 3 players in a world-rank room reads "3 / 10".
        string countStr = playerCount.ToString() + " / " + openPlayerCount;

        TextureMgr.Instance.DrawFont("font30", mRect.x + mRect.width - 20f * GuiControl.SCALE, mRect.y + 20f * SCALE,
            countStr, Color.white, TextureMgr.AlignOPT.RIGHT_TOP);
    }

    public bool IsOpenAniEnd()
    {
        // Reports the base class's mAniEnd flag.
        return mAniEnd;
    }

    protected override void RunEvent(GuiControl sender, string args)
    {
        // Rebuilds only the guild match list. It clears received emotions when an old list existed
        // and reuses the scrollbar the same way AddScrollMenu does. Other events go to the base
        // class.
        if (args == "refresh_guild_memberlist")
        {
            if (m_ScrollMenu != null)
            {
                m_ScrollMenu.DestroyCtrl(false);
                m_ScrollMenu = null;

                Singleton<EmotionMgr>.Instance.ClearEmotionRecv();
            }

            m_ScrollMenu = new UI_LobbyGuildMatchScroll(this, TextureMgr.AlignOPT.LEFT_TOP, 53f, 78f, 530f, 390f);

            if (m_ScrollImg == null)
                m_ScrollImg = new GuiScrollImgY(this, TextureMgr.AlignOPT.LEFT_TOP, 503f, 78f, 10f, 390f, m_ScrollMenu.ControlRt.height);
            else
                m_ScrollImg.SetInit(m_ScrollMenu.ControlRt.height);

            m_ScrollMenu.ScrollImg = m_ScrollImg;
        }
        else
            base.RunEvent(sender, args);
    }
    private static float SSSS = 0.8f;
}
