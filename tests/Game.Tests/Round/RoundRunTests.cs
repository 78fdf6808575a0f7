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
            int aimAt = -1;
            for (int i = 0; i < 4000; i++)
            {
                LobbyRun.Frames(1);
                string s = CSceneMgr.Instance.CurrentScene + "";
                CPlayer p = CPlayerManager.MyPlayerInstance();
                if (p != null && p.GetState() == gs.PLAYERSTATE.PS_AIM && aimAt < 0) aimAt = i;
                if (aimAt >= 0 && i == aimAt + 5) p.ShotButtonAction(true);
                if (p != null && p.GetState() == gs.PLAYERSTATE.PS_POWER && CGauge.Instance.GetPowerPercent() >= 90f) p.ShotButtonAction(true);
                if (p != null && p.GetState() == gs.PLAYERSTATE.PS_ACCURACY && RoundCollection.GetField<float>(p, "m_fSwingTime") >= CGauge.Instance.GetBarGaugeImpactTime()) p.ShotButtonAction(true);
                if (p != null && (p.GetState() == gs.PLAYERSTATE.PS_ACCURACY || p.GetState() == gs.PLAYERSTATE.PS_POWER) && i % 100 == 0)
                {
                    float sw = RoundCollection.GetField<float>(p, "m_fSwingTime");
                    Console.WriteLine("frame " + i + " swing " + sw + " impact " + CGauge.Instance.GetBarGaugeImpactTime() + " power " + CGauge.Instance.GetPowerPercent());
                }
                string st = s + " " + (p == null ? "-" : p.GetState() + "");
                if (st != last) { Console.WriteLine("frame " + i + ": " + st); last = st; }
            }
            Console.WriteLine(PlayerLoop.FrameText());
        }
    }
}
