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
    /// notices and packets reach the current scene, a packet reaches the handler of its id, an
    /// unknown id reaches the scene only, and a request method sends its packet.
    /// </summary>
    [Collection("Network")]
    public class NetworkDispatchTests : IDisposable
    {
        public class RecordingScene : SceneBase
        {
            public readonly List<string> Log = new List<string>();
            public override string ToString() { return "RecordingScene"; }
            public override void onNetworkConnected(int iServerType, bool bSuccess) { Log.Add("connected " + iServerType + " " + bSuccess); }
            public override void onNetworkClose(int iServerType) { Log.Add("close " + iServerType); }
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

        [Fact]
        public void ClosedConnectionReachesTheScene()
        {
            Connect();

            server.CloseClient();
            PumpUntil(() => Scene.Log.Contains("close " + serverType));
            Assert.False(CNetwork.Instance.IsConnect(serverType));
        }
    }
}
