using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// A job's run: the host starts the program against the game-server stand-in and replays an input script
    /// (the host's own verbs included) from the start through the lobby; what the program printed and the
    /// requests the stand-in answered are kept.
    /// </summary>
    public sealed class HostRun
    {
        public string Output { get; private set; }
        public List<string> Server { get; private set; }

        // bin/<configuration>/<framework>/ of a project of the checkout, named as this test's own output is.
        internal static string Built(string project, string assembly)
        {
            DirectoryInfo tfm = new DirectoryInfo(AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
            return Path.Combine(TestData.RepoRoot(), project, "bin", tfm.Parent.Name, tfm.Name, assembly);
        }

        internal static Process Start(string dll, string args)
        {
            ProcessStartInfo info = new ProcessStartInfo("dotnet", "\"" + dll + "\" " + args);
            info.RedirectStandardOutput = true;
            info.RedirectStandardError = true;
            info.UseShellExecute = false;
            return Process.Start(info);
        }

        internal static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>
        /// Plays SCRIPT (a path under tests/Game.Tests) for FRAMES frames at FPS frames a second (30, as a phone runs
        /// them and as the scripts' frames are counted; 0: as fast as it can), the stand-in started with SERVERARGS;
        /// the screen is printed at the frames PRINT names ("end" by default), and PlayerPrefs start empty (or are
        /// kept in the file PREFS, from a run before). THEN is a script the same device plays after it, at its next
        /// start against the same stand-in, for THENFRAMES frames (its output follows "[test] the next start").
        /// DATA is the data folder the host reads (the shipped one by default), and the stand-in then reads its GAMEDATA
        /// files (from a copy of the stand-in with them beside it, where it reads its data). FAILS is the error of the one step the
        /// script makes as a mistake (a press on a control not shown), which fails.
        /// </summary>
        public static HostRun Play(string script, int frames, string serverArgs = "", int fps = 30, string print = "end", string prefs = null, string then = null, int thenFrames = 0, string data = null, string fails = null)
        {
            int port = FreePort();
            string dir = Path.Combine(Path.GetTempPath(), "host-run-" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            string input = Path.Combine(TestData.RepoRoot(), "tests", "Game.Tests", script);

            HostRun run = new HostRun();
            run.Server = new List<string>();
            string stand = Path.GetDirectoryName(Built(Path.Combine("stubs", "GameServer"), "GameServer.dll"));
            if (data != null)
            {
                foreach (string file in Directory.GetFiles(stand).Concat(Directory.GetFiles(Path.Combine(data, "GAMEDATA"))))
                    File.Copy(file, Path.Combine(Directory.CreateDirectory(Path.Combine(dir, "server")).FullName, Path.GetFileName(file)), true);
                stand = Path.Combine(dir, "server");
            }
            using (Process server = Start(Path.Combine(stand, "GameServer.dll"), port + " " + serverArgs))
            {
                try
                {
                    string first = server.StandardOutput.ReadLine();
                    Assert.True(first != null && first.StartsWith("GameServer listening"), "the stand-in did not start: " + first);
                    StreamReader log = server.StandardOutput;
                    new System.Threading.Thread(() => { for (string line; (line = log.ReadLine()) != null;) lock (run.Server) run.Server.Add(line); }) { IsBackground = true }.Start();
                    for (int start = 0; start < (then == null ? 1 : 2); start++)
                        using (Process host = Start(Built("host", "Host.dll"), "--server 127.0.0.1:" + port + " --prefs \"" + (prefs ??= Path.Combine(dir, "prefs.txt"))
                            + "\"" + (data == null ? "" : " --data \"" + data + "\"") + " --input \"" + (start == 0 ? input : Path.Combine(TestData.RepoRoot(), "tests", "Game.Tests", then)) + "\" --frames " + (start == 0 ? frames : thenFrames) + " --fps " + fps + " --print " + print))
                        {
                            var err = host.StandardError.ReadToEndAsync();
                            string output = host.StandardOutput.ReadToEnd();
                            Assert.True(host.WaitForExit(300000), "the host did not end");
                            run.Output = (start == 0 ? "" : run.Output + "[test] the next start\n") + output + err.Result;
                        }
                    System.Threading.Thread.Sleep(100);
                }
                finally
                {
                    server.Kill();
                    server.WaitForExit();
                }
            }
            Assert.True(run.Output.Contains("entered SceneMainMenu"), "the lobby was not reached:\n" + run.Output);
            if (fails != null) Assert.Contains("Error: input script, " + fails, run.Output);
            Assert.False((fails == null ? run.Output : run.Output.Replace("Error: input script, " + fails, "")).Contains("Error: input script"), "a step of the script failed:\n" + run.Output);
            return run;
        }

        /// <summary>How many times the stand-in answered REQUEST with ANSWER.</summary>
        public int Answered(int request, int answer)
        {
            lock (Server)
                return Server.FindAll(line => line.StartsWith("request " + request + " -> answer " + answer + " ")).Count;
        }

        /// <summary>The bodies of the requests REQUEST the stand-in answered, in the order they came.</summary>
        public List<byte[]> Requests(int request)
        {
            List<byte[]> bodies = new List<byte[]>();
            lock (Server)
                foreach (string line in Server)
                    if (line.StartsWith("request " + request + " -> answer ") && line.Contains(" body "))
                        bodies.Add(Convert.FromHexString(line.Substring(line.IndexOf(" body ") + 6)));
            return bodies;
        }

        /// <summary>Asserts the stand-in answered each request with its answer (request, answer, request, answer...).</summary>
        public void AssertAnswered(params int[] requestsAndAnswers)
        {
            for (int i = 0; i + 1 < requestsAndAnswers.Length; i += 2)
                Assert.True(Answered(requestsAndAnswers[i], requestsAndAnswers[i + 1]) > 0, "the stand-in did not answer " + requestsAndAnswers[i]
                    + " with " + requestsAndAnswers[i + 1] + ":\n" + string.Join("\n", Server) + "\n--- the host printed:\n" + Output);
        }

        /// <summary>The screen the host printed at FRAME, up to the next screen it printed.</summary>
        public string ScreenAt(int frame)
        {
            int at = Output.IndexOf("[host] screen: frame " + frame + " ", StringComparison.Ordinal);
            Assert.True(at >= 0, "no screen at frame " + frame + ":\n" + Output);
            int next = Output.IndexOf("[host] screen:", at + 1, StringComparison.Ordinal);
            return next < 0 ? Output.Substring(at) : Output.Substring(at, next - at);
        }

        /// <summary>The last screen the host printed.</summary>
        public string Screen
        {
            get
            {
                int at = Output.LastIndexOf("[host] screen:", StringComparison.Ordinal);
                return at < 0 ? string.Empty : Output.Substring(at);
            }
        }
    }
}
