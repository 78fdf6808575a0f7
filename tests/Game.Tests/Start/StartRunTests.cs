// The start through the program's own start: the host runs the program against the game-server stand-in,
// from the title through the version check, the guest sign-in and the log-in to the lobby; a second run signs
// in with the guest id the first one saved.
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Game.Tests.Start
{
    [Collection("Start")]
    public class StartRunTests
    {
        static string RunHost(int port, string prefs, string args = "--frames 450 --fps 60 --print end")
        {
            using (Process host = HostRun.Start(HostRun.Built("host", "Host.dll"),
                "--server 127.0.0.1:" + port + " --prefs \"" + prefs + "\" " + args))
            {
                var err = host.StandardError.ReadToEndAsync();
                string output = host.StandardOutput.ReadToEnd();
                Assert.True(host.WaitForExit(120000), "the host did not end");
                return output + err.Result;
            }
        }

        // Job 1: the host starts the program as README says; the first start signs up a guest through the
        // version check and the log-in, the second signs in with the saved guest id; both reach the lobby, each
        // logging in to the game server with that guest's id. A third loses the servers in the lobby and connects
        // again. With no server at the address given, the login's failed connect shows its box, whose OK quits.
        [Fact]
        public void TheProgramStartsAndReachesTheLobbyTwice()
        {
            int port = HostRun.FreePort();
            string prefs = Path.Combine(Path.GetTempPath(), "start-run-" + Path.GetRandomFileName(), "player-prefs.txt");
            Directory.CreateDirectory(Path.GetDirectoryName(prefs));
            string guest = null;

            using (Process server = HostRun.Start(HostRun.Built(Path.Combine("stubs", "GameServer"), "GameServer.dll"), port.ToString()))
            {
                try
                {
                    server.StandardOutput.ReadLine();   // listening

                    string first = RunHost(port, prefs);
                    Assert.Contains("saved guest id: (none)", first);
                    string[] steps = { "scene Title loaded", "version check done", "scene GameTitle loaded", "data loaded",
                                       "entered SceneLogin", "guest id saved", "entered SceneLoading", "entered SceneMainMenu" };
                    int at = 0;
                    foreach (string step in steps)
                    {
                        int i = first.IndexOf(step, at, StringComparison.Ordinal);
                        Assert.True(i >= 0, "missing step \"" + step + "\" in:\n" + first);
                        at = i;
                    }

                    guest = first.Substring(first.IndexOf("guest id saved: ") + 16).Split('\n')[0].Trim();
                    string second = RunHost(port, prefs);
                    Assert.Contains("saved guest id: " + guest, second);
                    Assert.DoesNotContain("guest id saved", second);
                    Assert.Contains("entered SceneMainMenu", second);
                }
                finally
                {
                    server.Kill();
                }
                string[] logins = Array.FindAll(server.StandardOutput.ReadToEnd().Split('\n'), line => line.StartsWith("request 21002 "));
                Assert.Equal(2, logins.Length);
                foreach (string login in logins)
                    Assert.Equal(long.Parse(guest), BitConverter.ToInt64(Convert.FromHexString(login.Substring(login.IndexOf(" body ") + 6).Trim()), 64));
            }
            Reconnect(port, prefs);
            string none = RunHost(HostRun.FreePort(), "none", "--input \"" + Path.Combine(TestData.RepoRoot(), "tests", "Game.Tests", "Start", "scripts", "job01noserver.txt")
                + "\" --frames 300 --fps 30 --print frames:149");
            string failed = ((System.Xml.XmlElement)TestData.ShippedScript("LocalizedTextDefault").SelectSingleNode("//LocalizedText[@KEY='SOURCECODE_326']")).GetAttribute("ENG");
            Assert.Contains("\"" + failed + "\"", none.Substring(none.IndexOf("[host] screen: frame 149")));
            Assert.Contains("press UI_MessageBoxSmallBtn 1 at 480,420\n[host] the program quit at frame 151", none);
        }

        // The stand-in stops in the lobby and starts again: each lost server is connected again from the
        // lost-connection box, the game server's reconnect (asked with the login id and the security key the
        // log-in gave: the stand-in's Reo and 7) shows the lobby again, and a request goes over the new connection.
        static void Reconnect(int port, string prefs)
        {
            string script = Path.Combine(TestData.RepoRoot(), "tests", "Game.Tests", "Start", "scripts", "job01.txt");
            string user = port + " --login-id Reo --unique-id 7";
            Process server = HostRun.Start(HostRun.Built(Path.Combine("stubs", "GameServer"), "GameServer.dll"), user);
            server.StandardOutput.ReadLine();   // listening
            using (Process host = HostRun.Start(HostRun.Built("host", "Host.dll"), "--server 127.0.0.1:" + port + " --prefs \"" + prefs + "\" --input \"" + Path.GetFullPath(script)
                + "\" --frames 360 --fps 30 --print frames:230,290,359"))
            {
                var err = host.StandardError.ReadToEndAsync();
                var output = host.StandardOutput.ReadToEndAsync();
                // the lobby is entered near frame 75, two and a half seconds in
                System.Threading.Thread.Sleep(5000);
                server.Kill();
                server.WaitForExit();
                server = HostRun.Start(HostRun.Built(Path.Combine("stubs", "GameServer"), "GameServer.dll"), user);
                try
                {
                    server.StandardOutput.ReadLine();   // listening
                    Assert.True(host.WaitForExit(120000), "the host did not end");
                    string shown = output.Result + err.Result;
                    Assert.DoesNotContain("Error: input script", shown);
                    string boxes = shown.Substring(shown.IndexOf("[host] screen: frame 230"));
                    Assert.Equal(2, boxes.Substring(0, boxes.IndexOf("[host] screen: frame 290")).Split("\"You were away for a long time and have been disconnected.\"").Length - 1);
                    string lobby = shown.Substring(shown.IndexOf("[host] screen: frame 290"));
                    Assert.DoesNotContain("disconnected.", lobby);
                    Assert.Equal(4, lobby.Substring(0, lobby.IndexOf("[host] screen: frame 359")).Split("text at 430,270 size 100x100 \"0\"").Length - 1);
                    server.Kill();
                    string log = server.StandardOutput.ReadToEnd();
                    Assert.Equal(2, log.Split("connect 127.0.0.1").Length - 1);
                    Assert.Contains("request 21003 -> answer 22003", log);
                    string reconnect = log.Substring(log.IndexOf("request 21003 -> answer 22003"));
                    byte[] asked = Convert.FromHexString(reconnect.Substring(reconnect.IndexOf(" body ") + 6).Split('\n')[0].Trim());
                    Assert.StartsWith("Reo\0", System.Text.Encoding.Unicode.GetString(asked, 0, 64));
                    Assert.Equal(7u, BitConverter.ToUInt32(asked, 64));
                    Assert.Contains("request 21518 -> answer 22532", log);
                }
                finally
                {
                    if (!server.HasExited) server.Kill();
                }
            }
        }
    }
}
