using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests.Lobby
{
    /// <summary>
    /// The program started against the game-server stand-in and brought to the lobby, once for a class of
    /// run tests (a second start in a process with managers of its own); the stand-in's log says which
    /// requests it answered.
    /// </summary>
    public class LobbyRun : IDisposable
    {
        Process m_Server;
        readonly List<string> m_Log = new List<string>();

        static bool s_Started;

        // Every manager of the program (Singleton<T>) made anew, as in a process of its own, and the item
        // tables to be read again: a start loads the program's data into them once.
        static void ForgetManagers()
        {
            foreach (Type t in typeof(CEngine).Assembly.GetTypes())
                for (Type b = t.BaseType; b != null; b = b.BaseType)
                    if (b.IsGenericType && b.GetGenericTypeDefinition() == typeof(Singleton<>) && !b.ContainsGenericParameters)
                        b.GetField("mInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            typeof(ItemDataLoader).GetProperty("Loaded").GetSetMethod(true).Invoke(null, new object[] { false });
        }

        public LobbyRun()
        {
            int port = HostRun.FreePort();
            ProcessStartInfo info = new ProcessStartInfo("dotnet", "\"" + HostRun.Built(Path.Combine("stubs", "GameServer"), "GameServer.dll") + "\" " + port);
            info.RedirectStandardOutput = true;
            info.UseShellExecute = false;
            m_Server = Process.Start(info);
            m_Server.StandardOutput.ReadLine();   // listening
            StreamReader log = m_Server.StandardOutput;
            new System.Threading.Thread(() => { for (string l; (l = log.ReadLine()) != null;) lock (m_Log) m_Log.Add(l); }) { IsBackground = true }.Start();
            Environment.SetEnvironmentVariable("GAME_SERVER", "127.0.0.1:" + port);

            PlayerLoop.SceneBuilder = Program.BuildScene;
            PlayerLoop.PrefabScript = Program.BuildPrefabScript;
            Resume();
            PlayerLoop.Init(new[] { Path.Combine(TestData.RepoRoot(), "001_NetMessage", "Resources") }, null, null);
            // A device that never signed in and a network client with nothing queued, whatever ran before,
            foreach (string key in new[] { "guestuid", "binduid", "acquid", "DRATADEXHub.guest_uid", "DRATADEXHub.did" })
                PlayerPrefs.DeleteKey(key);
            TestData.Forget<LoginData>();
            Singleton<CNetwork>.Instance.DisconnetServer(CNetwork.SERVER_TYPE_AUTH);
            Singleton<CNetwork>.Instance.DisconnetServer(CNetwork.SERVER_TYPE_GAME);
            TestData.Forget<CNetwork>();
            // a second start in this process
            if (s_Started)
            {
                ForgetManagers();
                // and no old GUI screens of the earlier start (its lobby), which the new start's answers would refresh
                GuiManager.Instance.Canvas.DestroyAll();
            }
            s_Started = true;
            // and no scenes of an earlier start, which the engine would add a second time
            typeof(CSceneMgr).GetField("mInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            TestData.Forget<CSceneMgr>();
            HUB2.m_bCheckGuest = false;
            for (GameObject hub = GameObject.Find("Hub2"); hub != null; hub = GameObject.Find("Hub2"))
                UnityEngine.Object.DestroyImmediate(hub);
            SceneManager.LoadScene("Title");
            for (int i = 0; i < 900 && !InLobby(); i++)
                Frames(1);
            Frames(30);
        }

        public static void Frames(int n)
        {
            for (int i = 0; i < n; i++)
            {
                PlayerLoop.Frame();
                System.Threading.Thread.Sleep(5);
            }
        }

        public static T Find<T>() where T : GuiControl
        {
            return GuiManager.Instance.Canvas.FindControl<T>();
        }

        /// <summary>
        /// The lobby again, as its back buttons bring it (MAINMENU_MAIN), with no screen over it; the
        /// stand-in's log starts afresh.
        /// </summary>
        public void ToLobby()
        {
            lock (m_Log)
                Assert.True(InLobby(), "the lobby was not reached: " + (CSceneMgr.IsInstance() ? CSceneMgr.Instance.CurrentScene + "" : "no scenes") + "\n" + string.Join("\n", m_Log));
            UIManager.Instance.Clear(false);
            CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.MAINMENU_MAIN, "aaavvv");
            Frames(5);
            lock (m_Log)
                m_Log.Clear();
        }

        public static bool InLobby()
        {
            return CSceneMgr.IsInstance() && CSceneMgr.Instance.CurrentScene is SceneMainMenu;
        }

        /// <summary>
        /// Runs frames until the stand-in has answered the request with the answer and the answer's
        /// handler has done what the test looks for.
        /// </summary>
        public void Answered(int request, int answer, Func<bool> handled)
        {
            string line = "request " + request + " -> answer " + answer + " ";
            bool seen = false;
            for (int i = 0; i < 300 && !(seen && handled()); i++)
            {
                lock (m_Log)
                    seen = seen || m_Log.Exists(l => l.StartsWith(line));
                Frames(1);
            }
            lock (m_Log)
                Assert.True(seen, "the stand-in did not answer " + request + " with " + answer + ":\n" + string.Join("\n", m_Log));
            Assert.True(handled(), "the answer " + answer + " did not reach its handler");
        }

        // The engine stand-in's loop runs no frame once a run has quit (PlayerLoop.Shutdown); each run of
        // this process's tests starts its own.
        static void Resume()
        {
            foreach (string flag in new[] { "s_HasQuit", "s_QuitRequested" })
                typeof(PlayerLoop).GetField(flag, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        }

        public void Dispose()
        {
            PlayerLoop.Shutdown();
            Resume();
            PlayerLoop.SceneBuilder = null;
            PlayerLoop.PrefabScript = null;
            Environment.SetEnvironmentVariable("GAME_SERVER", null);
            if (m_Server != null && !m_Server.HasExited)
                m_Server.Kill();
        }
    }
}
