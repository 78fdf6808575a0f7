using UnityEngine;

/// <summary>
/// The lobby screen: the banner strip, the top menu with the menu board's button, the side panel with rankings, mail,
/// hub and settings, the bottom bar with hearts and cash, the monthly bonus, daily mission, sponsor and support
/// buttons above it, the coupon event's badge and the team event's button while they run. The lobby is built again by making
/// a new one. Its strip of buff, membership and grade reward buttons is the grade reward's main buttons; the attendance
/// answer refreshes it, which shows the newcomer's (or comeback) bonus icon while the player has its group.
/// </summary>
public class UI_MainMenu : GuiControl
{
    private UI_MainMenuDaily m_NewComerIcon;

    public UI_MainMenu(GuiControl parent)
    {
        OriginalInfo boardRt = TextureMgr.AdjRect(new Rect(0, 0, Screen.width, Screen.height));
        Init(parent, boardRt);

        // the banner strip (uGUI) under the top menu, which keeps the back key
        if (UIManager.Instance.GetUIBase<UI_LobbyBanner>() == null)
            UIManager.Instance.Push<UI_LobbyBanner>("LobbyBanner/LobbyBanner", false, false);
        UIManager.Instance.CreateTopMenu(true, UI_TopMenu.eTypeBtn.MENU, UI_TopMenu.eTypeBtn.MYINFO, UI_TopMenu.eTypeBtn.SHOP,
            UI_TopMenu.eTypeBtn.LOCKER, UI_TopMenu.eTypeBtn.ACHIEVE, UI_TopMenu.eTypeBtn.SKILL, UI_TopMenu.eTypeBtn.GAME_MODE, UI_TopMenu.eTypeBtn.FRIEND_RANK,
            UI_TopMenu.eTypeBtn.GUILD);

        new UI_MenuBottom(this);
        new UI_MainMenuRight(this, TextureMgr.AlignOPT.RIGHT_TOP, 0f, 90f);
        new UI_ChatAniBtn(this, TextureMgr.AlignOPT.LEFT_BOT, 10f, 42f, 1f);

        new UI_MainMenuTopMainMenu(this, TextureMgr.AlignOPT.LEFT_TOP, 10f, 10f);
        new UI_MainDailyBtn(this, TextureMgr.AlignOPT.RIGHT_BOT, 330f, 70f);
        new UI_MainSponsorBtn(this, TextureMgr.AlignOPT.RIGHT_BOT, 230f, 70f);
        new UI_MainLobbySupportSystemBtn(this, TextureMgr.AlignOPT.RIGHT_BOT, 130f, 70f);
        // the monthly login bonus, asked for again (UI_MonthlyCheckButton)
        new UI_MonthlyCheckButton(this, "ios_btn_dailybonus_normal", "ios_btn_dailybonus_click", TextureMgr.AlignOPT.RIGHT_BOT, 530f, 70f);
        if (Singleton<CouponManager>.Instance.CheckEventTime())
            new UI_CouponEventBase(this, 300f, -60f, 1f);
        // The running team event's button, with the event's lobby icon.
        TeamEventSet teamEvent = Singleton<TeamEventManager>.Instance.CurTeamEvent();
        if (teamEvent != null)
            new UI_TeamMissionEventBtn(this, teamEvent, teamEvent.mLobbyIcon, teamEvent.mLobbyIcon, TextureMgr.AlignOPT.RIGHT_BOT, 430f, 70f);
        // the buff and membership strip with the grade reward's button, which the grade reward refreshes on its close
        Singleton<GradeWeeklyRewardManager>.Instance.m_CurrentMainButtons = new UI_EtcBuff(this, TextureMgr.AlignOPT.LEFT_TOP, 10f, 100f, 240f, 80f, 80f);
        SetNewComerIcon();
    }

    public override void Refresh()
    {
        base.Refresh();
        SetNewComerIcon();
    }

    private void SetNewComerIcon()
    {
        PlayTimeBonusStatusData bonus = Singleton<PlayBonusManager>.Instance.m_PlayBonusStatusData;
        if (m_NewComerIcon != null)
            m_NewComerIcon.Destroy();
        m_NewComerIcon = null;
        if (bonus.m_nComebackGroupIndex != 0)
            m_NewComerIcon = new UI_MainMenuDaily(true, bonus.m_nComebackGroupIndex, bonus.m_ComebackStartTime, this, TextureMgr.AlignOPT.LEFT_TOP, 10f, 190f);
        else if (bonus.m_nFirstGroupIndex != 0)
            m_NewComerIcon = new UI_MainMenuDaily(false, bonus.m_nFirstGroupIndex, bonus.m_FirstStartTime, this, TextureMgr.AlignOPT.LEFT_TOP, 10f, 190f);
    }
}
