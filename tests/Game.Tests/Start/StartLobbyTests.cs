// T: what the start does again from the lobby: the options' logout goes back to the log-in, which signs
// in again with the same guest id; a dropped game connection shows the lost-connection box, whose button
// connects again and asks the game server to reconnect.
using System;
using Game.Tests.Lobby;
using Game.Tests.Network;
using NetMessage;
using UnityEngine;
using Xunit;

namespace Game.Tests.Start
{
    [Collection("Start")]
    public class StartLobbyTests : IClassFixture<LobbyRun>
    {
        readonly LobbyRun m_Run;

        public StartLobbyTests(LobbyRun run)
        {
            m_Run = run;
        }

        // Frames until the game socket is up and its connect notice has reached the lobby.
        static void Connected()
        {
            for (int i = 0; i < 200 && !CNetwork.Instance.IsConnect(CNetwork.SERVER_TYPE_GAME); i++)
                LobbyRun.Frames(1);
            LobbyRun.Frames(3);
        }

        [Fact]
        public void LogoutFromTheOptionsSignsInAgainWithTheSameGuest()
        {
            m_Run.ToLobby();
            string guest = PlayerPrefs.GetString("guestuid", string.Empty);
            Assert.NotEqual(string.Empty, guest);
            CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.EH_MOVE_OPTION, string.Empty);
            LobbyRun.Frames(3);

            LobbyRun.Find<UI_OptionLogoutBtn>().ClickAction();
            LobbyRun.Frames(3);
            Assert.Contains("Log out?", PlayerLoop.FrameText());
            Assert.True(LobbyRun.InLobby());

            // the box's OK
            CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.EH_LOGIN_EXIT_YES, string.Empty);
            Assert.IsType<SceneLogin>(CSceneMgr.Instance.CurrentScene);
            Assert.False(CNetwork.Instance.IsConnect(CNetwork.SERVER_TYPE_GAME));
            m_Run.Answered((int)eSERVER_AUTH_REQ.AUTH_REQ_CONNECT, 12001, LobbyRun.InLobby);
            Assert.Equal(guest, PlayerPrefs.GetString("guestuid", string.Empty));
        }

        [Fact]
        public void ADroppedGameConnectionIsReconnectedFromItsBox()
        {
            m_Run.ToLobby();
            int reconnect = (int)eSERVER_GAME_REQ.GAME_REQ_RECONNECT;
            string standIn = Environment.GetEnvironmentVariable(CNetwork.SERVER_SETTING);
            try
            {
                using (WireServer server = new WireServer())
                {
                    CNetwork.Instance.DisconnetServer(CNetwork.SERVER_TYPE_GAME);
                    Environment.SetEnvironmentVariable(CNetwork.SERVER_SETTING, "127.0.0.1:" + server.Port);
                    CNetwork.Instance.ReconnectServer(CNetwork.SERVER_TYPE_GAME);
                    server.Accept();
                    Connected();
                    server.ReadUntil(reconnect);

                    server.CloseClient();
                    for (int i = 0; i < 100 && LobbyRun.Find<UI_MessageBoxOnCloseSocket>() == null; i++)
                        LobbyRun.Frames(1);
                    Assert.NotNull(LobbyRun.Find<UI_MessageBoxOnCloseSocket>());

                    // the box's button
                    CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.MSGBOX_ON_SOCKET_CLOSE, "aaavvv");
                    server.Accept();
                    Connected();
                    Assert.True(server.ReadUntil(reconnect).Md5Ok);
                    Assert.Null(LobbyRun.Find<UI_MessageBoxOnCloseSocket>());
                    CNetwork.Instance.DisconnetServer(CNetwork.SERVER_TYPE_GAME);
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable(CNetwork.SERVER_SETTING, standIn);
                CNetwork.Instance.ReconnectServer(CNetwork.SERVER_TYPE_GAME);
                LobbyRun.Frames(10);
            }
        }
    }
}
