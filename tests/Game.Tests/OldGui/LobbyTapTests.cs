using System.Globalization;
using System.IO;
using Game.Tests.Lobby;
using UnityEngine;
using Xunit;

namespace Game.Tests.OldGui
{
    /// <summary>
    /// A tap replayed on the running lobby reaches an old GUI button through GestureMgr and GuiManager.
    /// </summary>
    [Collection("OldGui")]
    public class LobbyTapTests : IClassFixture<LobbyRun>
    {
        readonly LobbyRun m_Run;

        public LobbyTapTests(LobbyRun run) { m_Run = run; }

        // x, y from the top left, as the printed screen gives them.
        static void Tap(float x, float y)
        {
            string script = Path.GetTempFileName();
            File.WriteAllText(script, string.Format(CultureInfo.InvariantCulture, "{0} tap {1:0} {2:0}\n", Time.frameCount + 1, x, y));
            PlayerLoop.Init(new[] { Path.Combine(TestData.RepoRoot(), "001_NetMessage", "Resources") }, null, script);
        }

        [Fact]
        public void TapOnTheDailyButtonAsksTheMissionsAndOpensThem()
        {
            m_Run.ToLobby();
            // The lobby's background took the place of the title's, and its loading bar went with it.
            Assert.DoesNotContain("ios_img_intro", PlayerLoop.FrameText());
            Rect daily = LobbyRun.Find<UI_MainDailyBtn>().GetRect;
            Tap(daily.center.x, daily.center.y);

            m_Run.Answered(21518, 22532,   // the mission info
                () => UIManager.Instance.GetUIBase<UI_DailyMission>() != null);
        }
    }
}
