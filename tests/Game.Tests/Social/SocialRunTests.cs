// The social jobs as the program joins them: the program logs in against the game-server stand-in and
// reaches the lobby (the lobby's run, LobbyRun); each job's lobby event or button opens its screen, its
// requests go to the stand-in and the answers reach their handlers and what the screen shows.
using System.Linq;
using Game.Tests.Lobby;
using UnityEngine;
using Xunit;

namespace Game.Tests.Social
{
    [Collection("Start")]
    public class SocialRunTests : IClassFixture<LobbyRun>
    {
        readonly LobbyRun m_Run;

        public SocialRunTests(LobbyRun run)
        {
            m_Run = run;
            m_Run.ToLobby();
            // A player signed in with an account (the friend and guild screens are not a guest's).
            Singleton<LoginData>.Instance.guestlogin = 0;
        }

        // Job 32: the lobby's mail event opens the mailbox on its first tab, which the stand-in's
        // mailbox fills (no mail: 0 mails on page 1/1); a friend's gift button picks the friend, the
        // mailbox opens on the write tab with the friend, and the mail sent is answered: the draft
        // is emptied and the mail's message shows.
        [Fact]
        public void MailboxOpensFromTheLobbyAndAMailGoesToAFriend()
        {
            CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.EH_POSTBOX_OPEN, string.Empty);
            UI_PostBox_UGUI box = UIManager.Instance.GetUIBase<UI_PostBox_UGUI>();
            Assert.Equal(UI_PostBox_UGUI.ePostBoxTabType.Reward, box.CurrentTab);
            m_Run.Answered(21195, 22206, () => box.mRewardPageCnt.text == "1/1");
            Assert.Equal("0", box.mRewardMailCnt.text);
            Assert.True(box.mRewardNotMail.gameObject.activeSelf);
            PostManager.Instance.CloseUI();

            FriendData pal = new FriendData { uid = 5, strUserNick = "pal" };
            new UI_FriendsGiftButton(GuiManager.Instance.Canvas, TextureMgr.AlignOPT.LEFT_TOP, 0, 0, pal).ClickAction();
            CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.UI_MAIL_OPEN, string.Empty);
            box = UIManager.Instance.GetUIBase<UI_PostBox_UGUI>();
            Assert.Equal(UI_PostBox_UGUI.ePostBoxTabType.SendMail, box.CurrentTab);
            Assert.Equal("pal", box.mName.text);
            // The store offers no gift goods, so the gift buttons stay hidden and a plain mail goes.
            Assert.False(box.mGiftStarBtn.activeSelf);
            box.m_InputContent.text = "hello";
            box.OnSendBtn();
            Assert.Equal("pal", PostManager.Instance.Nick);
            m_Run.Answered(21199, 22210, () => PostManager.Instance.Nick == string.Empty && CUtil.Instance.mMessageBoxOK != null);
            CUtil.Instance.mMessageBoxOK.Destroy(false);
            PostManager.Instance.CloseUI();
        }

        // Job 33: the lobby's add-friend event opens the friend screen; a name searched on its add tab
        // is asked for, and the stand-in's answer puts the player in the list the screen shows; the
        // delete box's yes asks to remove the friend, and its answer takes the row away.
        [Fact]
        public void FriendScreenAddsAndRemovesAFriend()
        {
            FriendManager friends = Singleton<FriendManager>.Instance;
            friends.ClearLists();
            CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.EH_FRIEND_ADD, string.Empty);
            UI_Friend_UGUI screen = UIManager.Instance.GetUIBase<UI_Friend_UGUI>();
            Assert.Empty(screen.mTab_FriendList.mScrollView.Data);

            screen.OnToggleFriendAdd();
            screen.mTab_FriendAdd.m_InputField.text = "pal";
            screen.OnSearch();
            m_Run.Answered(21280, 22296, () => friends.GetMyFriends.Count == 1);
            screen.OnToggleFriendList();
            Assert.Single(screen.mTab_FriendList.mScrollView.Data);

            FriendData friend = screen.mTab_FriendList.mFriendList[0];
            new UI_DeleteFriendConfirmMsgBox(friend, FriendManager.eFriendState.FRIEND).FindControl<UI_MessageBoxSmallBtn>().ClickAction();
            m_Run.Answered(21281, 22297, () => friends.GetMyFriends.Count == 0);
            Assert.Empty(screen.mTab_FriendList.mScrollView.Data);
            screen.OnBackButton();
        }

        // Job 34: the top menu's guild button opens the guild menu, which asks for the player's guild:
        // none, so the join board shows; the guild made on the create box becomes the player's and
        // the menu shows its member board, which asks for the members.
        [Fact]
        public void GuildIsMadeAndItsMembersAreAskedFor()
        {
            Singleton<GuildManager>.Instance.guildInfo = null;
            UIManager.Instance.GetUIBase<UI_TopMenu>().OnGuild();
            m_Run.Answered(21384, 22399, () => UI_GuildMain.Instance.mGuildBorder is UI_GuildInfoBoard);

            UI_GuildCreate create = new UI_GuildCreate(GuiManager.Instance.Canvas);
            Singleton<GuildManager>.Instance.mCreateName = "Eagles";
            create.FindControl<UI_MessageBoxSmallBtn>().ClickAction();
            m_Run.Answered(21385, 22400, () => UI_GuildMain.Instance.mGuildBorder is UI_GuildMemberListBoard);
            Assert.Equal(1, Singleton<GuildManager>.Instance.guildInfo.guildUniqueId);
            m_Run.Answered(21388, 22403, () => true);
            UI_GuildMain.Instance.Destroy(false);
        }

        // Job 35: the top menu's guild war button opens the guild menu on its war tab; a player with
        // no guild sees the join board, and once the guild is made the tab shows the war board (no
        // war now: the search glass); the league round asked for opens the round page.
        [Fact]
        public void GuildWarTabShowsTheWarBoardAndALeagueRound()
        {
            Singleton<GuildManager>.Instance.guildInfo = null;
            UIManager.Instance.GetUIBase<UI_TopMenu>().OnGuildWar();
            m_Run.Answered(21384, 22399, () => UI_GuildMain.Instance.mGuildBorder is UI_GuildInfoBoard);

            CNetwork.Instance.GAME_REQ_GUILD_CREATE("Eagles", 1, 1);
            m_Run.Answered(21385, 22400, () => UI_GuildMain.Instance.mGuildBorder is UI_GuildWar);
            Assert.Same(UI_GuildMain.Instance.mGuildBorder, Singleton<GuildWarMgr>.Instance.m_GuildWarUiInstance);
            LobbyRun.Frames(30);
            Assert.Contains("ios_guild_search_img", PlayerLoop.FrameText());

            CNetwork.Instance.GAME_REQ_GUILD_WAR_LEAGUE_ROUND_INFO(Singleton<GuildManager>.Instance.guildInfo.leagueGrade, 2);
            m_Run.Answered(21535, 22549, () => UI_GuildWarLeagueHistoryPage.Instance != null);
            Assert.Equal(UI_GuildWarLeagueHistoryPage.GUILDWAR_LEAGUE_HISTORY_PAGE.ROUND_INFO, UI_GuildWarLeagueHistoryPage.Instance.m_PageState);
            UI_GuildWarLeagueHistoryPage.Instance.Destroy(false);
            UI_GuildMain.Instance.Destroy(false);
        }

        // Job 43: the lobby's chat button opens the chat box and joins the chat server; a line typed
        // and sent comes back from the server into the box. An emoticon of a room's emoticon board is
        // sent, and its answer frees the board again.
        [Fact]
        public void ChatLineComesBackIntoTheBoxAndAnEmoticonIsSent()
        {
            LobbyRun.Find<UI_MainMenu>().FindControl<UI_ChatAniBtn>().ClickAction();
            UI_Chat_UGUI chat = UIManager.Instance.GetUIBase<UI_Chat_UGUI>();
            m_Run.Answered(6001, 7001, () => Singleton<LoginData>.Instance.chatRoomIndex == 1);

            UI_Chat_UGUI.ChatMsg.text = "hello all";
            chat.InputSendMobile();
            m_Run.Answered(6002, 7002, () => UI_Chat_UGUI.ChatScrollView.mData.Count > 0 && UI_Chat_UGUI.ChatScrollView.mData.Last().Contains("hello all"));
            Assert.Equal(string.Empty, UI_Chat_UGUI.ChatMsg.text);
            chat.OnBackButton();

            // The emoticon table is read when the manager is first made; another test may have made it
            // on its own data.
            EmotionMgr.Instance.Parse("GAMEDATA/EmotionScript");
            EmotionUIMgr.Instance.CreateEmotion2Bg(EmotionMgr.Instance.GetEmotionInfo(EmotionPosInfo.EMTION_STATE.eMULTI_LOBBY));
            GuiManager.Instance.Canvas.FindControl<UI_Emotion2Bg>().FindControl<UI_EmotionSendBtn>().ClickAction();
            Assert.True(EmotionMgr.Instance.bEmotionBtnLock);
            m_Run.Answered(21303, 22319, () => !EmotionMgr.Instance.bEmotionBtnLock);
            GuiManager.Instance.Canvas.FindControl<UI_Emotion2Bg>().Destroy(false);
        }
    }
}
