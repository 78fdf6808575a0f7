// The program in the lobby against the game-server stand-in, for the mode run tests: the program starts
// in this process as the host starts it, signs in as a new guest and enters SceneMainMenu; the stand-in's
// log tells which requests reached it.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests.Modes
{
    public class ModesLobby : IDisposable
    {
        readonly Process m_Server;
        readonly List<string> m_Requests = new List<string>();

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

        static void Reset<T>() where T : class, new()
        {
            typeof(Singleton<T>).GetField("mInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        public ModesLobby()
        {
            int port = FreePort();
            ProcessStartInfo info = new ProcessStartInfo("dotnet", "\"" + Output(Path.Combine("stubs", "GameServer"), "GameServer.dll") + "\" " + port);
            info.RedirectStandardOutput = true;
            info.UseShellExecute = false;
            m_Server = Process.Start(info);
            m_Server.StandardOutput.ReadLine();   // listening
            new System.Threading.Thread(() =>
            {
                for (string line; (line = m_Server.StandardOutput.ReadLine()) != null; )
                    lock (m_Requests) m_Requests.Add(line);
            }) { IsBackground = true }.Start();
            Environment.SetEnvironmentVariable("GAME_SERVER", "127.0.0.1:" + port);

            PlayerLoop.SceneBuilder = BuildScene;
            PlayerLoop.Init(new[] { Path.Combine(ModesData.RepoRoot(), "001_NetMessage", "Resources") }, null, null);
            // A device that never signed in, and a network client with nothing queued (tests before may have
            // run the start).
            foreach (string key in new[] { "guestuid", "binduid", "acquid", "DRATADEXHub.guest_uid", "DRATADEXHub.did" })
                PlayerPrefs.DeleteKey(key);
            Reset<LoginData>();
            Singleton<CNetwork>.Instance.DisconnetServer(CNetwork.SERVER_TYPE_AUTH);
            Singleton<CNetwork>.Instance.DisconnetServer(CNetwork.SERVER_TYPE_GAME);
            Reset<CNetwork>();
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

        public static bool InLobby()
        {
            return CSceneMgr.IsInstance() && CSceneMgr.Instance.CurrentScene is SceneMainMenu;
        }

        /// <summary>Frames until the stand-in has answered the request named (answers.txt's name) or time runs out.</summary>
        public bool Answered(int requestId)
        {
            string line = "request " + requestId + " -> answer";
            for (int i = 0; i < 150; i++)
            {
                lock (m_Requests)
                    if (m_Requests.Exists(r => r.StartsWith(line)))
                        break;
                Frames(1);
            }
            Frames(5);
            lock (m_Requests)
                return m_Requests.Exists(r => r.StartsWith(line));
        }

        public void ClearRequests()
        {
            lock (m_Requests)
                m_Requests.Clear();
        }

        public string Requests()
        {
            lock (m_Requests)
                return string.Join("\n", m_Requests);
        }

        public void Dispose()
        {
            Singleton<CNetwork>.Instance.DisconnetServer(CNetwork.SERVER_TYPE_GAME);
            PlayerLoop.SceneBuilder = null;
            Environment.SetEnvironmentVariable("GAME_SERVER", null);
            if (!m_Server.HasExited)
                m_Server.Kill();
        }
    }
}
