using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Threading;
using NetMessage;
using Xunit;

namespace Game.Tests.Network
{
    /// <summary>
    /// The network core against a socket on 127.0.0.1 (reached through the GAME_SERVER setting):
    /// a packet reaches the handler of its id and the current scene, an unknown id reaches the scene
    /// only, a request method sends its packet, and the version check waits for the link server's yes.
    /// </summary>
    [Collection("Network")]
    public class NetworkDispatchTests : IDisposable
    {
        public class RecordingScene : SceneBase
        {
            public readonly List<string> Log = new List<string>();
            public override string ToString() { return "RecordingScene"; }
            public override void onNetworkConnected(int iServerType, bool bSuccess) { Log.Add("connected " + iServerType + " " + bSuccess); }
            public override void onNetworkEvent(int iMessageID, CPacketWrapper packet) { Log.Add("event " + iMessageID); }
        }

        static readonly RecordingScene Scene = new RecordingScene();
        readonly WireServer server = new WireServer();
        readonly int serverType;

        public NetworkDispatchTests()
        {
            if (CSceneMgr.Instance.CurrentScene != Scene)
            {
                if (CSceneMgr.Instance.GetState() == null) CSceneMgr.Instance.AddState(Scene);
                CSceneMgr.Instance.ChangeState(Scene);
            }
            Scene.Log.Clear();
            Environment.SetEnvironmentVariable(CNetwork.SERVER_SETTING, "127.0.0.1:" + server.Port);
            serverType = CNetwork.SERVER_TYPE_AUTH;
        }

        public void Dispose()
        {
            CNetwork.Instance.DisconnetServer(serverType);
            Environment.SetEnvironmentVariable(CNetwork.SERVER_SETTING, null);
            server.Dispose();
        }

        static void PumpUntil(Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done())
            {
                if (watch.ElapsedMilliseconds > 5000) throw new TimeoutException("not reached");
                CNetwork.Instance.UpdateNetwork();
                Thread.Sleep(10);
            }
        }

        void Connect()
        {
            // the code names another host; the setting sends the connect to the test socket
            CNetwork.Instance.ConnectServer("auth.example", 1, serverType);
            server.Accept();
            PumpUntil(() => Scene.Log.Contains("connected " + serverType + " True"));
        }

        // ack, err, auth key, security key, login id, game server host and port
        static byte[] AuthAnswer(string loginId, int port)
        {
            byte[] data = new byte[3 + 32 + 4 + 64 + 64 + 2];
            data[0] = 1;
            Encoding.ASCII.GetBytes("test-auth-key").CopyTo(data, 3);
            Encoding.Unicode.GetBytes(loginId).CopyTo(data, 3 + 32 + 4);
            Encoding.ASCII.GetBytes("127.0.0.1").CopyTo(data, 3 + 32 + 4 + 64);
            BitConverter.GetBytes((ushort)port).CopyTo(data, 3 + 32 + 4 + 64 + 64);
            return data;
        }

        [Fact]
        public void AnswerReachesItsHandlerAndTheScene()
        {
            Connect();

            server.SendPlain(12001, AuthAnswer("Tester", 7001));
            PumpUntil(() => Scene.Log.Contains("event 12001"));

            Assert.Equal("127.0.0.1", LoginData.Instance.gameserverDNS);
            Assert.Equal(7001, LoginData.Instance.gameserverPort);
            Assert.Equal("Tester", LoginData.Instance.GetLoginID());
        }

        [Fact]
        public void UnknownIdReachesOnlyTheScene()
        {
            Connect();

            server.SendPlain(29999, new byte[] { 1, 2, 3 });
            server.SendPlain(12001, AuthAnswer("Tester", 7002));
            PumpUntil(() => Scene.Log.Contains("event 12001"));

            Assert.True(Scene.Log.IndexOf("event 29999") < Scene.Log.IndexOf("event 12001"));
            Assert.Equal(7002, LoginData.Instance.gameserverPort);
        }

        [Fact]
        public void RequestMethodSendsItsPacket()
        {
            Connect();
            LoginData.Instance.uid = 4242;

            CNetwork.Instance.AUTH_REQ_CONNECT();

            WireServer.ClientFrame frame = server.ReadUntil((int)eSERVER_AUTH_REQ.AUTH_REQ_CONNECT);
            Assert.True(frame.Md5Ok);
            Assert.Equal(4242, BitConverter.ToInt64(frame.Payload, 0));
        }

        // The CDN link server's answer (ack, err, four version entries: url, file, client type, size, md5):
        // a refusal leaves the check undone, so the title never goes on to the patch and the log-in.
        [Fact]
        public void TheVersionCheckGoesOnOnlyWhenTheLinkServerAgrees()
        {
            const int CDN = 15000;
            CNetwork.Instance.ConnectServer("cdn.example", 1, CDN);
            server.Accept();
            // the request goes out when the connect notice is pumped
            var asked = System.Threading.Tasks.Task.Run(() => server.ReadUntil(16001));
            PumpUntil(() => asked.IsCompleted);
            Assert.Equal(16001, asked.Result.Id);

            byte[] answer = new byte[3 + 4 * (100 + 32 + 16 + 4 + 32)];
            Encoding.ASCII.GetBytes("verinfo.xml").CopyTo(answer, 3 + 100);
            server.SendPlain(17001, answer);
            server.SendPlain(12001, AuthAnswer("Tester", 7003));
            PumpUntil(() => Scene.Log.Contains("event 12001"));
            Assert.False(CDNChecker.Instance.DownLoadOK);
            Assert.Equal(string.Empty, CDNChecker.Instance.mFileName);

            answer[0] = 1;
            server.SendPlain(17001, answer);
            PumpUntil(() => CDNChecker.Instance.DownLoadOK);
            Assert.Equal("verinfo.xml", CDNChecker.Instance.mFileName);
            Assert.False(CNetwork.Instance.IsConnect(CDN));
        }
    }
}
