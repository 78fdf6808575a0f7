// Job 3 (the main lobby): the seasonal lobby theme's period.
using System;
using System.Collections.Generic;
using Xunit;

namespace Game.Tests.Lobby
{
    [Collection("Lobby")]
    public class LobbyScriptTests
    {
        /// <summary>
        /// The period strings use the "yyyy-MM-dd HH:mm" form that At writes, except where a test
        /// passes a literal such as "0".
        /// </summary>
        static LobbyScriptData Theme(string start, string end, string contents)
        {
            LobbyScriptData data = new LobbyScriptData();
            data.Period_Start = start;
            data.Period_End = end;
            data.contents = contents;
            return data;
        }

        static string At(DateTime t)
        {
            return t.ToString("yyyy-MM-dd HH:mm");
        }

        [Fact]
        public void TheFirstThemeWhosePeriodHoldsNowIsPickedAndZeroIsSkipped()
        {
            Singleton<TimeManager>.Instance.SetStartTime();
            DateTime now = DateTime.Now;
            LobbyScriptMgr mgr = new LobbyScriptMgr();
            // The test reaches the manager's private list through TestData.Get and clears it, so
            // only the four rows added below are searched.
            List<LobbyScriptData> list = TestData.Get<List<LobbyScriptData>>(mgr, "m_ListLobbyScriptDatas");
            list.Clear();
            // The rows are in a set order: a "0" start that should be passed over, a period that
            // ended yesterday, then two periods that both hold now. The expected pick is "now",
            // the earlier of those two, not the one with the wider period.
            list.Add(Theme("0", At(now.AddDays(1)), "skipped"));
            list.Add(Theme(At(now.AddDays(-3)), At(now.AddDays(-1)), "over"));
            list.Add(Theme(At(now.AddDays(-1)), At(now.AddDays(1)), "now"));
            list.Add(Theme(At(now.AddDays(-2)), At(now.AddDays(2)), "later row"));

            Assert.Equal("now", mgr.GetLobbyScriptData().contents);
        }

        [Fact]
        public void APeriodThatDoesNotParseGivesNoTheme()
        {
            // A date with no time part does not match the expected format, so GetDateTime gives
            // DateTime.MinValue.
            Assert.Equal(DateTime.MinValue, new LobbyScriptMgr().GetDateTime("2020-01-01"));
        }
    }
}
