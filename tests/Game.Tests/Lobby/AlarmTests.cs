// Job 2 (server-wide alarms): the alarm kinds of the success report script, and a server announcement in
// the lobby, which a test socket sends in place of the game server, opening the alarm of its kind unless
// it is the player's own while a screen is up.
using System;
using Game.Tests.Network;
using UnityEngine;
using Xunit;

namespace Game.Tests.Lobby
{
    /// <summary>
    /// The LobbyRun fixture is shared by the class's tests, and every test starts from the lobby it
    /// brings up.
    /// </summary>
    [Collection("Start")]
    public class AlarmTests : IClassFixture<LobbyRun>
    {
        /// <summary>
        /// Two alarm kinds, albatross hole-in-one and enchant, each tied to the text key the test
        /// reads back; both are active and shown for 5 with no delay.
        /// </summary>
        const string Script = "<db><NoticeInfo><SuccessInfo Index=\"1\" Active=\"True\" Success_Category=\"Success_Category_HoleInOne_Alba\" Success_Type=\"HOLEINONE\""
            + " Notice_Text_KEY=\"ALARM_ALBA\" Reward_Type=\"NONE\" Reward_Count=\"0\" Guide_Active=\"False\" View_Time=\"5\" Delay_Time=\"0\" Guide_Text_KEY=\"\" Button_Text_KEY=\"\"/>"
            + "<SuccessInfo Index=\"2\" Active=\"True\" Success_Category=\"Enchant\" Success_Type=\"ENCHANT\""
            + " Notice_Text_KEY=\"ALARM_ENCHANT\" Reward_Type=\"NONE\" Reward_Count=\"0\" Guide_Active=\"False\" View_Time=\"5\" Delay_Time=\"0\" Guide_Text_KEY=\"\" Button_Text_KEY=\"\"/></NoticeInfo></db>";

        public AlarmTests(LobbyRun run)
        {
            // xUnit builds a new instance for each test, so the run returns to the lobby before
            // every test.
            run.ToLobby();
        }

        // A hole-in-one albatross of the player named (sGAME_NOT_ANNOUNCE).
        static void Announce(WireServer server, string loginId)
        {
            global::NetMessage.ANNOUNCE_INFO info = new global::NetMessage.ANNOUNCE_INFO();
            // The id is copied into the fixed-size login id array; an id longer than that array
            // makes CopyTo throw.
            loginId.CopyTo(0, info.loginId, 0, loginId.Length);
            info.type = (byte)global::NetMessage.eSUCCESS_CATEGORY.SUCCESS_CATEGORY_HOLEINONE_ALBA;
            info.index2 = 3;
            // Fields are written in the order the message reads them, each advancing pos; the
            // 256-byte buffer is then cut to the bytes actually written.
            byte[] body = new byte[256];
            int pos = 0;
            global::NetMessage.CONVERT_DATA.CharToStream(ref body, ref pos, info.loginId, global::NetMessage.SIZE_DEFINE.MAX_ID_SIZE);
            global::NetMessage.CONVERT_DATA.ByteToStream(ref body, ref pos, info.level);
            global::NetMessage.CONVERT_DATA.ByteToStream(ref body, ref pos, info.type);
            global::NetMessage.CONVERT_DATA.IntToStream(ref body, ref pos, info.index1);
            global::NetMessage.CONVERT_DATA.IntToStream(ref body, ref pos, info.index2);
            global::NetMessage.CONVERT_DATA.UIntToStream(ref body, ref pos, info.announceKey);
            byte[] sent = new byte[pos];
            Array.Copy(body, sent, pos);
            server.SendPlain(23197, sent);
        }

        [Fact]
        public void AnAnnouncementInTheLobbyOpensTheAlarmOfItsKind()
        {
            TestData.UseScript("SuccessReportScript", Script);
            // The manager is dropped after the test script is registered, so the new instance's
            // rows are the two above.
            TestData.Forget<ServerAlarmMgr>();
            ServerAlarmMgr alarms = Singleton<ServerAlarmMgr>.Instance;
            TestData.UseGameData();
            Assert.Equal("ALARM_ALBA", alarms.GetData(global::NetMessage.eSUCCESS_CATEGORY.SUCCESS_CATEGORY_HOLEINONE_ALBA).text1);
            Assert.Equal("ALARM_ENCHANT", alarms.GetData(global::NetMessage.eSUCCESS_CATEGORY.eENCHANT).text1);

            using (WireServer server = new WireServer())
            {
                // The game connection is closed, then the environment setting directs the next
                // connect to the test socket's local port.
                CNetwork.Instance.DisconnetServer(CNetwork.SERVER_TYPE_GAME);
                Environment.SetEnvironmentVariable(CNetwork.SERVER_SETTING, "127.0.0.1:" + server.Port);
                CNetwork.Instance.ConnectServer("server.example", 1, CNetwork.SERVER_TYPE_GAME);
                server.Accept();
                // Waits up to 100 frames for the connection; the test goes on even if it never
                // reports connected.
                for (int i = 0; i < 100 && !CNetwork.Instance.IsConnect(CNetwork.SERVER_TYPE_GAME); i++)
                    LobbyRun.Frames(1);

                // about the player himself while a screen is up (the lobby's top menu): not shown
                Announce(server, Singleton<RoomManager>.Instance.MyPlayer.LoginID ?? string.Empty);
                // Ten frames give the announcement time to arrive; with the player's own id and
                // the top menu up, no alarm opens.
                LobbyRun.Frames(10);
                Assert.Null(UIManager.Instance.GetUIBase<UI_AlarmInfoBase>());
                Announce(server, "golfer");
                // Another player's announcement is polled for up to 100 frames until its alarm
                // appears.
                for (int i = 0; i < 100 && UIManager.Instance.GetUIBase<UI_AlarmInfoBase>() == null; i++)
                    LobbyRun.Frames(1);
                Assert.NotNull(UIManager.Instance.GetUIBase<UI_AlarmInfoBase>());
                // Closing the game connection before the socket is disposed leaves no open
                // connection for later tests.
                CNetwork.Instance.DisconnetServer(CNetwork.SERVER_TYPE_GAME);
            }
        }
    }
}
