/*
 * A screen tap replayed through the player loop closes the daily missions screen of a running
 * lobby. The test opens the missions screen with its lobby button and waits for the mission-info
 * answer. It then writes a one-line input script that taps the close button on the next frame.
 * After three frames the missions screen should be gone and the lobby still shown.
 */
using System.Globalization;
using System.IO;
using Game.Tests.Lobby;
using UnityEngine;
using Xunit;

namespace Game.Tests.UGui
{
    /// <summary>
    /// A click replayed on a uGUI screen of the running lobby reaches its button through the event system.
    /// </summary>
    [Collection("UGui")]
    public class LobbyClickTests : IClassFixture<LobbyRun>
    {
        readonly LobbyRun m_Run;

        public LobbyClickTests(LobbyRun run) { m_Run = run; }

        [Fact]
        public void ClickOnTheMissionsCloseButtonClosesThem()
        {
            m_Run.ToLobby();
            LobbyRun.Find<UI_MainDailyBtn>().ClickAction();
            m_Run.Answered(21518, 22532,   // the mission info
                () => UIManager.Instance.GetUIBase<UI_DailyMission>() != null);

            Vector3 close = UIManager.Instance.GetUIBase<UI_DailyMission>().m_CloseBtn.transform.position;
            string script = Path.GetTempFileName();
            // The button's y is counted from the bottom, while the script counts from the top, so
            // it is flipped against Screen.height. The invariant culture with a :0 format writes
            // whole numbers.
            File.WriteAllText(script, string.Format(CultureInfo.InvariantCulture, "{0} tap {1:0} {2:0}\n", Time.frameCount + 1, close.x, Screen.height - close.y));
            PlayerLoop.Init(new[] { Path.Combine(TestData.RepoRoot(), "001_NetMessage", "Resources") }, null, script);
            // Three frames give the tap, due one frame later, time to arrive and close the screen.
            LobbyRun.Frames(3);

            Assert.Null(UIManager.Instance.GetUIBase<UI_DailyMission>());
            Assert.True(LobbyRun.InLobby());
        }
    }
}
