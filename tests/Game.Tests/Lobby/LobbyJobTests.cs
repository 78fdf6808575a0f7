// The lobby's jobs as the program joins them: the program logs in against the game-server stand-in and
// reaches the lobby; each job's lobby button (or the event it raises) opens its screen, its request is
// answered by the stand-in (success, empty lists) and the answer's handler updates the screen or its manager.
using UnityEngine;
using Xunit;
using static ConstEHeader;

namespace Game.Tests.Lobby
{
    [Collection("Start")]
    public class LobbyJobTests : IClassFixture<LobbyRun>
    {
        readonly LobbyRun m_Run;

        public LobbyJobTests(LobbyRun run)
        {
            m_Run = run;
            m_Run.ToLobby();
        }

        static T Top<T>() where T : UIBase
        {
            return UIManager.Instance.GetLastUIBase() as T;
        }

        // The lobby's menu button opens the menu board, whose icons come in with its opening.
        static T BoardIcon<T>() where T : GuiControl
        {
            LobbyRun.Find<UI_MainMenuTopMainMenu>().ClickAction();
            for (int i = 0; i < 60 && LobbyRun.Find<T>() == null; i++)
                LobbyRun.Frames(1);
            return LobbyRun.Find<T>();
        }

        // The printed screen of the last frame.
        static string Screen()
        {
            return PlayerLoop.FrameText();
        }

        static global::NetMessage.CHAR_INFO_ MyInfo()
        {
            return Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo;
        }

        // Job 3: after log-in the lobby shows its top menu, the ranking panel, the bottom bar and the
        // menu, mission, sponsor and support buttons; the ranking panel's PvP tab asks for the ranking.
        [Fact]
        public void TheLobbyShowsItsMenusAndItsRankingTabAsksTheServer()
        {
            Assert.NotNull(UIManager.Instance.GetUIBase<UI_TopMenu>());
            Assert.NotNull(LobbyRun.Find<UI_MainMenuRight>());
            Assert.NotNull(LobbyRun.Find<UI_MenuBottom>());
            Assert.NotNull(LobbyRun.Find<UI_MainMenuTopMainMenu>());
            Assert.NotNull(LobbyRun.Find<UI_MainDailyBtn>());
            Assert.NotNull(LobbyRun.Find<UI_MainSponsorBtn>());
            Assert.NotNull(LobbyRun.Find<UI_MainLobbySupportSystemBtn>());
            foreach (string drawn in new[] { " ios_icon_menu_normal", " ios_img_main_underbar_iconbg", " main_bottom_mission_off", " sponsor_icon", " main_support_system_bt_off" })
                Assert.Contains(drawn, Screen());

            Singleton<PlayShopMgr>.Instance.WorldRankingLoadingFlag = true;
            Singleton<PvPRankMgr>.Instance.WeekRanking = PvPRankMgr.eWeekRanking.BEFORE_WEEK;
            UI_RankingTitle tabs = LobbyRun.Find<UI_RankingTitle>();
            Vector2 pvp = new Vector2(tabs.ControlRt.xMax - 1f, tabs.ControlRt.center.y);
            tabs.onTap_1(pvp);
            tabs.onTouchUp_1(pvp);
            m_Run.Answered(21310, 22326, () => Singleton<PvPRankMgr>.Instance.WeekRanking == PvPRankMgr.eWeekRanking.THIS_WEEK);
        }

        // Job 2: the log-in opened the main menu notice of the notice script; the menu board's notice
        // icon opens it again.
        [Fact]
        public void TheMainMenuNoticeOpensAtLogInAndFromTheMenuBoard()
        {
            NoticeManager notice = Singleton<NoticeManager>.Instance;
            Assert.True(notice.m_bOnceCheck);
            Assert.Equal("NOTICE_LOBBY_1", notice.GetFirstNoticePage(NoticeStruct.NOTICE_CATEGORY.eNOTICE_CATEGORY_MAINMENU).GetFirstNoticeData().m_value);
            Assert.Null(notice.UINoticeMsgBox);

            BoardIcon<UI_MainLobbyIconNotice>().ClickAction();
            LobbyRun.Frames(3);
            Assert.NotNull(notice.UINoticeMsgBox);
            Assert.Equal(NoticeStruct.NOTICE_CATEGORY.eNOTICE_CATEGORY_MAINMENU, notice.UINoticeMsgBox.m_eCategory);
            Assert.Contains("\"Welcome to the lobby. New events start every week.\"", Screen());
        }

        // Job 36: the menu board's hall of fame icon opens the hall of fame, which asks for its members;
        // the answer's list (empty) replaces the one held.
        [Fact]
        public void TheHallOfFameAsksForItsMembers()
        {
            HallOfFameManager fame = Singleton<HallOfFameManager>.Instance;
            fame.m_ListHallOfFameMainMemberListdata.Add(new HallOfFameMainMemberListData());

            BoardIcon<UI_MainMenuHallOfFame>().ClickAction();
            Assert.NotNull(Top<UI_HallofFameMain>());
            m_Run.Answered(21556, 22570, () => fame.m_ListHallOfFameMainMemberListdata.Count == 0);
        }

        // Job 37: the top menu's achievements button opens them; a reward asked for is marked taken
        // by the answer (the stand-in's names achievement 0).
        [Fact]
        public void AchievementsOpenAndTheRewardAnswerMarksItTaken()
        {
            UIManager.Instance.GetUIBase<UI_TopMenu>().OnAchieve();
            Assert.NotNull(Top<UI_Archive>());

            Singleton<CNetwork>.Instance.GAME_REQ_ACHIEVE_COMPLETE(1);
            m_Run.Answered(21274, 22290, () => CUtil.Instance.IsBit(0, Singleton<ArchiveManager>.Instance.m_CompletedList));
        }

        // Job 38: the lobby's mission button asks for the missions and opens them on the answer.
        [Fact]
        public void TheMissionButtonOpensTheMissionsOnTheAnswer()
        {
            LobbyRun.Find<UI_MainDailyBtn>().ClickAction();
            Assert.Null(UIManager.Instance.GetUIBase<UI_DailyMission>());
            m_Run.Answered(21518, 22532, () => Top<UI_DailyMission>() != null);
        }

        // Job 39: entering the lobby asks for the attendance bonus and the level rewards; the answers
        // replace the held bonus state and level rewards, and the bonus answer opens the monthly login
        // bonus that the monthly check button asked for.
        [Fact]
        public void EnteringTheLobbyAsksForTheAttendanceAndLevelRewards()
        {
            PlayBonusManager bonus = Singleton<PlayBonusManager>.Instance;
            bonus.m_bReservedReward = true;
            bonus.m_PlayBonusStatusData.m_nDailyGroupIndex = 7;
            Singleton<LevelPackageMgr>.Instance.newReward = true;

            LobbyUIEvent.OnEnterLobby();
            bonus.m_bForceOpenUI = true;
            m_Run.Answered(21538, 22552, () => !bonus.m_bReservedReward && bonus.m_PlayBonusStatusData.m_nDailyGroupIndex == 0);
            Assert.NotNull(UIManager.Instance.GetUIBase<MonthlyLoginBonus>());
            m_Run.Answered(21560, 22574, () => !Singleton<LevelPackageMgr>.Instance.newReward);
        }

        // Job 40: the lobby's coupon badge (the coupon event runs) opens the coupons and asks for the
        // player's coupons; the answer's count is the player's.
        [Fact]
        public void TheCouponBadgeOpensTheCouponsAndAsksForThem()
        {
            CouponManager coupons = Singleton<CouponManager>.Instance;
            coupons.HaveCoupon = 5;
            UI_CouponEventBase badge = LobbyRun.Find<UI_CouponEventBase>();
            badge.onTouchUp_1(badge.ControlRt.center);
            Assert.NotNull(LobbyRun.Find<UI_Coupon>());
            LobbyRun.Frames(1);
            Assert.Contains(" img_coupon_bg", Screen());
            m_Run.Answered(21349, 22365, () => coupons.HaveCoupon == 0);
        }

        // Job 41: the sponsor button asks for the sponsors and the answer opens their list; the support
        // button opens the boost popup, which asks for the player's boost (not attending, says the answer).
        [Fact]
        public void TheSponsorAndSupportButtonsOpenTheirScreensOnTheAnswers()
        {
            LobbyRun.Find<UI_MainSponsorBtn>().ClickAction();
            m_Run.Answered(21438, 22453, () => LobbyRun.Find<UI_SponsorListBoard>() != null);

            m_Run.ToLobby();
            Singleton<BoostManager>.Instance.MyAttend = true;
            LobbyRun.Find<UI_MainLobbySupportSystemBtn>().ClickAction();
            Assert.NotNull(Top<UI_BoostMain>());
            m_Run.Answered(21567, 22581, () => !Singleton<BoostManager>.Instance.MyAttend);
        }

        // Job 42: the top menu's my info opens the status; the stat board's apply sends the stats and
        // the answer's points are the player's.
        [Fact]
        public void MyInfoOpensAndTheStatAnswerSetsThePoints()
        {
            UIManager.Instance.GetUIBase<UI_TopMenu>().OnMyInfo();
            LobbyRun.Frames(3);
            Assert.NotNull(LobbyRun.Find<UI_Status>());

            CSceneMgr.Instance.UIEvent(EHTYPE.EH_MOVE_MYINFO_STAT, string.Empty);
            LobbyRun.Frames(3);
            MyInfo().abtPoint = 5;
            LobbyRun.Find<UI_StatusApplyBtn>().ClickAction();
            m_Run.Answered(21046, 22049, () => MyInfo().abtPoint == 0);
        }

        // Job 44: the settings button opens the options; music off is kept and in force; the Korean
        // button asks for the language (the stand-in's answer names Korean), whose answer puts the
        // texts in Korean, keeps the choice and rebuilds the options in it.
        [Fact]
        public void OptionsAreKeptAndTheLanguageAnswerReloadsTheTexts()
        {
            OptionManager option = Singleton<OptionManager>.Instance;
            option.m_kCurOption.m_eLocale = global::NetMessage.eLANGUAGE_CODE.LOCALE_ENG;
            option.m_kCurOption.m_bBGM = true;
            option.Apply();
            Assert.Equal("Play", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_552"));

            LobbyRun.Find<SettingBtn>().ClickAction();
            UI_OptionBG screen = option.mOptionMain;
            Assert.NotNull(screen);

            // the panel's on/off pairs: music on, effects on, music off, effects off
            UI_OptionGameOptionPanel panel = screen.FindControl<UI_OptionGameOptionPanel>();
            ((UI_OptionBoolBtn)panel.GetAllChildren().FindAll(c => c is UI_OptionBoolBtn)[2]).ClickAction();
            Assert.True(Singleton<BGMManager>.Instance.Mute);
            Assert.False(new OptionManager().m_kCurOption.m_bBGM);

            UI_OptionLanguageBtn korean = panel.GetAllChildren().Find(c => c is UI_OptionLanguageBtn && ((UI_OptionLanguageBtn)c).m_eLocale == global::NetMessage.eLANGUAGE_CODE.LOCALE_KOR) as UI_OptionLanguageBtn;
            korean.ClickAction();
            m_Run.Answered(21252, 22269, () => Singleton<LocalizedMgr>.Instance.GetLocal == "KOR");
            Assert.Equal(string.Empty, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_552"));
            Assert.Equal(global::NetMessage.eLANGUAGE_CODE.LOCALE_KOR, new OptionManager().GetCurrentLocale());
            Assert.NotSame(screen, option.mOptionMain);

            option.m_kCurOption.m_eLocale = global::NetMessage.eLANGUAGE_CODE.LOCALE_ENG;
            option.m_kCurOption.m_bBGM = true;
            option.Save();
            option.Apply();
        }

        // Job 45: the game mode screen starts its tutorial, whose steps end with a tap each; the
        // tutorial is then kept as done and does not start again. The help opens from its event.
        [Fact]
        public void TheGameModeTutorialRunsItsStepsOnceAndTheHelpOpens()
        {
            TutorialManager tutorial = Singleton<TutorialManager>.Instance;
            UIManager.Instance.GetUIBase<UI_TopMenu>().OnGameMode();
            LobbyRun.Frames(5);
            Assert.True(tutorial.IsTutorialPlaying(TutorialStruct.TUTORIAL_TYPE.eTUTORIAL_TYPE_GAMEMODE_SELECT));
            Assert.Contains("\"Pick the game you want to play here.\"", Screen());

            for (int step = 0; step < 2; step++)
            {
                UI_Tutorial_Click shown = LobbyRun.Find<UI_Tutorial_Click>();
                Assert.NotNull(shown);
                shown.onTap_1(shown.ControlRt.center);
                LobbyRun.Frames(3);
            }
            Assert.False(tutorial.IsTutorialPlaying());
            Assert.True(tutorial.IsClearTutorial(TutorialStruct.TUTORIAL_TYPE.eTUTORIAL_TYPE_GAMEMODE_SELECT));

            tutorial.Load();
            m_Run.ToLobby();
            UIManager.Instance.GetUIBase<UI_TopMenu>().OnGameMode();
            LobbyRun.Frames(5);
            Assert.False(tutorial.IsTutorialPlaying());

            m_Run.ToLobby();
            CSceneMgr.Instance.UIEvent(EHTYPE.EH_MOVE_HELP, string.Empty);
            Assert.NotNull(LobbyRun.Find<UI_HelpBG>());
            LobbyRun.Frames(1);
            Assert.Contains(" help_playrule_01", Screen());
        }
    }
}
