using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Interface;
using NetMessage;
using Xunit;

namespace Game.Tests.Network
{
    /// <summary>
    /// The game-server stand-in as the program's message classes see it: a single round is answered
    /// with the round it asked for, so the start, result and finish handlers find their tournament.
    /// </summary>
    [Collection("Network")]
    public class StandInTests
    {
        const int GAME = 20000;

        // bin/<configuration>/<framework>/ of a project beside this one, named as this test's own output is.
        static string Output(string project, string assembly)
        {
            DirectoryInfo tfm = new DirectoryInfo(AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
            string root = Path.GetFullPath(Path.Combine(tfm.FullName, "..", "..", "..", "..", ".."));
            return Path.Combine(root, project, "bin", tfm.Parent.Name, tfm.Name, assembly);
        }

        static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        // The data of the first queued packet with the given id, skipping notices and log lines.
        static byte[] WaitFor(CClient client, int id)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < 5000)
            {
                CPacketWrapper p = client.GetQData();
                if (p == null)
                {
                    Thread.Sleep(10);
                    continue;
                }
                if (p.MSGID == id) return p.data;
            }
            throw new TimeoutException("no packet " + id);
        }

        [Fact]
        public void ASingleRoundIsAnsweredWithTheRoundItAskedFor()
        {
            int port = FreePort();
            ProcessStartInfo info = new ProcessStartInfo("dotnet", "\"" + Output(Path.Combine("stubs", "GameServer"), "GameServer.dll") + "\" " + port);
            info.RedirectStandardOutput = true;
            info.UseShellExecute = false;
            using (Process server = Process.Start(info))
            {
                try
                {
                    server.StandardOutput.ReadLine();   // listening
                    CClient client = new CClient();
                    Assert.True(client.Connect(GAME, "127.0.0.1", port));
                    WaitFor(client, (short)eINTERFACE.CONNECT);

                    sGAME_REQ_SINGLE_GAME_START start = new sGAME_REQ_SINGLE_GAME_START(null);
                    start.Tournament_Index = 1101;
                    start.RoundIdx = 2;
                    start.MakeByteStream(client);
                    byte[] data = WaitFor(client, 22277);
                    sGAME_ANS_SINGLE_GAME_START started = new sGAME_ANS_SINGLE_GAME_START(null);
                    started.ParseByteStream(ref data);
                    Assert.Equal(0, started.err);
                    Assert.Equal(1101, started.singleGameInfo.tournamentId);
                    Assert.Equal(2, started.singleGameInfo.roundIdx);
                    Assert.NotEqual(0, started.singleGameInfo.singleGameKey[0]);

                    sGAME_REQ_SINGLE_GAME_RESULT result = new sGAME_REQ_SINGLE_GAME_RESULT(null);
                    result.singleGameKey = started.singleGameInfo.singleGameKey;
                    result.Tournament_Index = 1101;
                    result.RoundIdx = 2;
                    result.MakeByteStream(client);
                    data = WaitFor(client, 22278);
                    sGAME_ANS_SINGLE_GAME_RESULT scored = new sGAME_ANS_SINGLE_GAME_RESULT(null);
                    scored.ParseByteStream(ref data);
                    Assert.Equal(0, scored.err);
                    Assert.Equal(1101, scored.tournamentId);

                    sGAME_REQ_SINGLE_GAME_FINISH finish = new sGAME_REQ_SINGLE_GAME_FINISH(null);
                    finish.MakeByteStream(client);
                    data = WaitFor(client, 22279);
                    sGAME_ANS_SINGLE_GAME_FINISH finished = new sGAME_ANS_SINGLE_GAME_FINISH(null);
                    finished.ParseByteStream(ref data);
                    Assert.Equal(0, finished.err);
                    Assert.False(finished.giveUpGame);
                    Assert.Equal(1101, finished.Tournament_Index);
                    Assert.Equal(1, finished.level);

                    client.DisConnect(GAME);
                }
                finally
                {
                    server.Kill();
                }
            }
        }
    }
}
