// The social jobs run from the lobby: the program starts against the game-server stand-in and reaches
// the lobby (SceneMainMenu); each job's lobby event or button opens its screen, its requests go to the
// stand-in and the answers reach their handlers and what the screen shows.
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests.Social
{
    /// <summary>The program in the lobby against the game-server stand-in, once for the run tests.</summary>
    public class SocialLobby : IDisposable
    {
        Process m_Server;
        public static System.Collections.Generic.List<string> ServerLog = new System.Collections.Generic.List<string>();

        static string Output(string project, string assembly)
        {
            DirectoryInfo tfm = new DirectoryInfo(AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
            string root = Path.GetFullPath(Path.Combine(tfm.FullName, "..", "..", "..", "..", ".."));
            return Path.Combine(root, project, "bin", tfm.Parent.Name, tfm.Name, assembly);
        }

        // The scenes' objects, as the host builds them.
        static void BuildScene(string name)
        {
            if (name == "Title")
            {
                new GameObject("titleobject").AddComponent<titleobject>();
                GameObject bgCamera = new GameObject("UIBGCamera");
                bgCamera.AddComponent<Camera>();
                bgCamera.AddComponent<UICamera_BG>();
                new GameObject("launch").AddComponent<launch>();
                new GameObject("Hub2").AddComponent<HUB2>();
            }
            else if (name == "GameTitle")
            {
                GameObject mainCamera = new GameObject("Main Camera");
                mainCamera.tag = "MainCamera";
                mainCamera.AddComponent<Camera>();
                GameObject uiCamera = new GameObject("UICamera");
                uiCamera.AddComponent<Camera>();
                uiCamera.AddComponent<UICamera>();
                new GameObject("Engine").AddComponent<CEngine>();
            }
        }

        public SocialLobby()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            ProcessStartInfo info = new ProcessStartInfo("dotnet", "\"" + Output(Path.Combine("stubs", "GameServer"), "GameServer.dll") + "\" " + port);
            info.RedirectStandardOutput = true;
            info.UseShellExecute = false;
            m_Server = Process.Start(info);
            // The stand-in's lines: "listening" first, then one line per request it answers.
            m_Server.OutputDataReceived += (o, e) => { if (e.Data != null) lock (ServerLog) ServerLog.Add(e.Data); };
            m_Server.BeginOutputReadLine();
            for (int i = 0; i < 500 && ServerLog.Count == 0; i++)
                System.Threading.Thread.Sleep(10);
            Environment.SetEnvironmentVariable("GAME_SERVER", "127.0.0.1:" + port);

            PlayerLoop.SceneBuilder = BuildScene;
            SocialCollection.ShippedData();
            // A device that never signed in, and a network client with nothing queued (tests before
            // this one may have left both behind),
            foreach (string key in new[] { "guestuid", "binduid", "acquid", "DRATADEXHub.guest_uid", "DRATADEXHub.did" })
                PlayerPrefs.DeleteKey(key);
            typeof(Singleton<LoginData>).GetField("mInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            Singleton<CNetwork>.Instance.DisconnetServer(CNetwork.SERVER_TYPE_AUTH);
            Singleton<CNetwork>.Instance.DisconnetServer(CNetwork.SERVER_TYPE_GAME);
            typeof(Singleton<CNetwork>).GetField("mInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            // the scenes of an earlier start, which the engine would add a second time, and an emoticon
            // table read from another test's data
            typeof(CSceneMgr).GetField("mInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            typeof(Singleton<CSceneMgr>).GetField("mInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            typeof(Singleton<EmotionMgr>).GetField("mInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            HUB2.m_bCheckGuest = false;
            for (GameObject hub = GameObject.Find("Hub2"); hub != null; hub = GameObject.Find("Hub2"))
                UnityEngine.Object.DestroyImmediate(hub);
            SceneManager.LoadScene("Title");
            for (int i = 0; i < 900 && !InLobby(); i++)
                Frames(1);
            Frames(30);
            WirePrefab<UI_PostBox_UGUI>("PostBox/PostBox");
            WirePrefab<UI_Friend_UGUI>("Friend/Friend");
            WirePrefab<UI_Chat_UGUI>("Chat/Chat");
        }

        /// <summary>
        /// What a screen's prefab holds and the placeholder prefab does not give yet: a child for each
        /// element of a pre-sized array field (new GameObject[n]) and for the fields of the screen's
        /// serializable tab classes (the tab objects too).
        /// </summary>
        public static void WirePrefab<T>(string path) where T : UIBase
        {
            GameObject prefab = Resources.Load<GameObject>(UIManager.PREFAB_PATH + path);
            T ui = prefab.GetComponent<T>();
            Wire(ui != null ? ui : prefab.AddComponent<T>(), prefab.transform, 0);
        }

        static object Child(Transform parent, string name, Type type)
        {
            Transform t = parent.Find(name);
            if (type == typeof(GameObject)) return t.gameObject;
            if (!typeof(Component).IsAssignableFrom(type)) return null;
            Component c = t.gameObject.GetComponent(type);
            return c != null ? c : t.gameObject.AddComponent(type);
        }

        static void Wire(object o, Transform root, int depth)
        {
            for (Type t = o.GetType(); t != null && t.Assembly != typeof(GameObject).Assembly && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(o);
                    Array a = v as Array;
                    if (a != null && a.Rank == 1)
                    {
                        for (int i = 0; i < a.Length; i++)
                            if ((a.GetValue(i) as UnityEngine.Object) == null)
                                a.SetValue(Child(root, f.Name + i, f.FieldType.GetElementType()), i);
                    }
                    else if (depth == 1 && (v as UnityEngine.Object) == null && (f.FieldType == typeof(GameObject) || typeof(Component).IsAssignableFrom(f.FieldType)))
                        f.SetValue(o, Child(root, f.Name, f.FieldType));
                    else if (depth == 0 && f.FieldType.IsClass && f.FieldType.IsDefined(typeof(SerializableAttribute), false))
                    {
                        if (v == null)
                            f.SetValue(o, v = Activator.CreateInstance(f.FieldType));
                        Wire(v, root.Find(f.Name), 1);
                    }
                }
            }
        }

        public static void Frames(int n)
        {
            for (int i = 0; i < n; i++)
            {
                PlayerLoop.Frame();
                System.Threading.Thread.Sleep(10);
            }
        }

        public static bool InLobby()
        {
            return CSceneMgr.IsInstance() && CSceneMgr.Instance.CurrentScene is SceneMainMenu;
        }

        public void Dispose()
        {
            // The program's sockets close quietly before the stand-in goes, so no close notice of
            // theirs waits in the network client for the tests after these.
            foreach (int type in new[] { CNetwork.SERVER_TYPE_AUTH, CNetwork.SERVER_TYPE_GAME, 5000 })
                Singleton<CNetwork>.Instance.DisconnetServer(type);
            PlayerLoop.Shutdown();
            PlayerLoop.SceneBuilder = null;
            Environment.SetEnvironmentVariable("GAME_SERVER", null);
            if (m_Server != null && !m_Server.HasExited)
                m_Server.Kill();
        }
    }

    [Collection("Start")]
    public class SocialRunTests : IClassFixture<SocialLobby>
    {
        static void WaitFor(Func<bool> done, string what)
        {
            for (int i = 0; i < 150 && !done(); i++)
                SocialLobby.Frames(1);
            Assert.True(done(), what);
        }

        static int s_Mark;

        // The stand-in answered the request, since the test began, with the answer the client waits for.
        static void Answered(int request, int answer)
        {
            string line = "request " + request + " -> answer " + answer;
            WaitFor(() => { lock (SocialLobby.ServerLog) return SocialLobby.ServerLog.FindIndex(s_Mark, l => l.StartsWith(line)) >= 0; }, line);
        }

        // A player signed in with an account (the friend and guild screens are not a guest's).
        static void SignedIn()
        {
            Assert.True(SocialLobby.InLobby(), "the lobby was not reached");
            Singleton<LoginData>.Instance.guestlogin = 0;
            lock (SocialLobby.ServerLog) s_Mark = SocialLobby.ServerLog.Count;
        }

        // Job 32: the lobby's mail event opens the mailbox on its first tab, which the stand-in's
        // mailbox fills (no mail: 0 mails on page 1/1); a friend's gift button picks the friend, the
        // mailbox opens on the write tab with the friend, and the mail sent is answered: the draft
        // is emptied and the mail's message shows.
        [Fact]
        public void MailboxOpensFromTheLobbyAndAMailGoesToAFriend()
        {
            SignedIn();
            CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.EH_POSTBOX_OPEN, string.Empty);
            UI_PostBox_UGUI box = UIManager.Instance.GetUIBase<UI_PostBox_UGUI>();
            Assert.Equal(UI_PostBox_UGUI.ePostBoxTabType.Reward, box.CurrentTab);
            Answered(21195, 22206);
            WaitFor(() => box.mRewardPageCnt.text == "1/1", "the reward tab's page");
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
            Answered(21199, 22210);
            WaitFor(() => PostManager.Instance.Nick == string.Empty && CUtil.Instance.mMessageBoxOK != null, "the sent mail's answer");
            CUtil.Instance.mMessageBoxOK.Destroy(false);
            PostManager.Instance.CloseUI();
        }

        // Job 33: the lobby's add-friend event opens the friend screen; a name searched on its add tab
        // is asked for, and the stand-in's answer puts the player in the list the screen shows; the
        // delete box's yes asks to remove the friend, and its answer takes the row away.
        [Fact]
        public void FriendScreenAddsAndRemovesAFriend()
        {
            SignedIn();
            FriendManager friends = Singleton<FriendManager>.Instance;
            friends.ClearLists();
            CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.EH_FRIEND_ADD, string.Empty);
            UI_Friend_UGUI screen = UIManager.Instance.GetUIBase<UI_Friend_UGUI>();
            Assert.Empty(screen.mTab_FriendList.mScrollView.Data);

            screen.OnToggleFriendAdd();
            screen.mTab_FriendAdd.m_InputField.text = "pal";
            screen.OnSearch();
            Answered(21280, 22296);
            WaitFor(() => friends.GetMyFriends.Count == 1, "the added friend");
            screen.OnToggleFriendList();
            Assert.Single(screen.mTab_FriendList.mScrollView.Data);

            FriendData friend = screen.mTab_FriendList.mFriendList[0];
            new UI_DeleteFriendConfirmMsgBox(friend, FriendManager.eFriendState.FRIEND).FindControl<UI_MessageBoxSmallBtn>().ClickAction();
            Answered(21281, 22297);
            WaitFor(() => friends.GetMyFriends.Count == 0, "the removed friend");
            Assert.Empty(screen.mTab_FriendList.mScrollView.Data);
            screen.OnBackButton();
        }

        // Jobs 34 and 35: the top menu's guild button opens the guild menu, which asks for the
        // player's guild: none, so the join board shows; the guild made on the create box becomes the
        // player's and the menu shows its member board, which asks for the members. A guild war needs
        // the guild: the menu's war tab shows the war board (no war now), and the league round asked
        // for opens the round page.
        [Fact]
        public void GuildIsMadeWithItsMembersAndItsWarShowsARound()
        {
            SignedIn();
            Singleton<GuildManager>.Instance.guildInfo = null;
            UIManager.Instance.GetUIBase<UI_TopMenu>().OnGuild();
            Answered(21384, 22399);
            WaitFor(() => UI_GuildMain.Instance.mGuildBorder is UI_GuildInfoBoard, "the join board");

            UI_GuildCreate create = new UI_GuildCreate(GuiManager.Instance.Canvas);
            Singleton<GuildManager>.Instance.mCreateName = "Eagles";
            create.FindControl<UI_MessageBoxSmallBtn>().ClickAction();
            Answered(21385, 22400);
            WaitFor(() => UI_GuildMain.Instance.mGuildBorder is UI_GuildMemberListBoard, "the member board");
            Assert.Equal(1, Singleton<GuildManager>.Instance.guildInfo.guildUniqueId);
            Answered(21388, 22403);

            UI_GuildMain.Instance.GuildMenuTop.SetButtonState(UI_GuildMenuTop.eGuildState.GUILD_STATE_WAR);
            Assert.Same(UI_GuildMain.Instance.mGuildBorder, Singleton<GuildWarMgr>.Instance.m_GuildWarUiInstance);
            SocialLobby.Frames(30);
            Assert.Contains("ios_guild_search_img", PlayerLoop.FrameText());

            CNetwork.Instance.GAME_REQ_GUILD_WAR_LEAGUE_ROUND_INFO(Singleton<GuildManager>.Instance.guildInfo.leagueGrade, 2);
            Answered(21535, 22549);
            WaitFor(() => UI_GuildWarLeagueHistoryPage.Instance != null, "the round page");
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
            SignedIn();
            CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.EMSG_GLOBAL_CHAT, string.Empty);
            UI_Chat_UGUI chat = UIManager.Instance.GetUIBase<UI_Chat_UGUI>();
            Answered(6001, 7001);
            WaitFor(() => Singleton<LoginData>.Instance.chatRoomIndex == 1, "the chat room joined");

            UI_Chat_UGUI.ChatMsg.text = "hello all";
            chat.InputSendMobile();
            Answered(6002, 7002);
            WaitFor(() => UI_Chat_UGUI.ChatScrollView.mData.ToArray().Length > 0
                && UI_Chat_UGUI.ChatScrollView.mData.ToArray()[UI_Chat_UGUI.ChatScrollView.mData.Count - 1].Contains("hello all"), "the chat line");
            Assert.Equal(string.Empty, UI_Chat_UGUI.ChatMsg.text);
            chat.OnBackButton();

            EmotionUIMgr.Instance.CreateEmotion2Bg(EmotionMgr.Instance.GetEmotionInfo(EmotionPosInfo.EMTION_STATE.eMULTI_LOBBY));
            GuiManager.Instance.Canvas.FindControl<UI_Emotion2Bg>().FindControl<UI_EmotionSendBtn>().ClickAction();
            Assert.True(EmotionMgr.Instance.bEmotionBtnLock);
            Answered(21303, 22319);
            WaitFor(() => !EmotionMgr.Instance.bEmotionBtnLock, "the emoticon's answer");
            GuiManager.Instance.Canvas.FindControl<UI_Emotion2Bg>().Destroy(false);
        }
    }
}
