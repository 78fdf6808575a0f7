using System;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;
using Game.Tests.Lobby;

namespace Game.Tests.Round
{
    [Collection("Round")]
    public class RoundRunTests : IClassFixture<LobbyRun>
    {
        readonly LobbyRun m_Run;
        readonly ITestOutputHelper m_Out;

        public RoundRunTests(LobbyRun run, ITestOutputHelper output)
        {
            m_Run = run;
            m_Out = output;
        }

        [Fact]
        public void Experiment()
        {
            m_Run.ToLobby();
            System.Action<string> lobbyScenes = PlayerLoop.SceneBuilder;
            PlayerLoop.SceneBuilder = name => { lobbyScenes(name); RoundCollection.BuildCourseScene(name); };
            UI_FreeRounding_UGUI ui = UIManager.Instance.Push<UI_FreeRounding_UGUI>("FreeRounding/NewFreeRounding", false, false);
            LobbyRun.Frames(2);
            ui.mNewBtn.isOn = true;
            ui.OnOK();
            string last = "";
            for (int i = 0; i < 1500; i++)
            {
                LobbyRun.Frames(1);
                string s = CSceneMgr.Instance.CurrentScene + "";
                CPlayer p = CPlayerManager.MyPlayerInstance();
                string st = s + " " + (p == null ? "-" : p.GetState() + "");
                if (st != last) { Console.WriteLine("frame " + i + ": " + st); last = st; }
            }
            Console.WriteLine(PlayerLoop.FrameText());
        }
    }
}
