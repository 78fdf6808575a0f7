/*
 * Three tests check event rules: how a custom competition's server type maps to the client's game
 * and play types, how the grand championship cut-off and reward rows are found, and which team
 * mission counts as current. Each test builds its manager directly. It then fills the manager's
 * collections by hand, through TestData for private fields or through the public dictionary,
 * instead of loading a script.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace Game.Tests.Modes
{
    /// <summary>
    /// Jobs 17, 19, 20: a custom competition's server kind gives the client's game and play kinds;
    /// the grand championship cut-off is the base plus the tee, its reward row the first whose range
    /// holds the value; a team mission stays current 30 minutes past its end.
    /// </summary>
    [Collection("Modes")]
    public class EventRulesTests
    {
        [Fact]
        public void Job17_server_kind_to_game_and_play_kinds()
        {
            CustomConpetitionMgr mgr = new CustomConpetitionMgr();
            // Both arguments are passed by ref and overwritten. Their start values, MAX and
            // STROKE, differ from the values expected after the call.
            gs.FRIENDLY_MATCH_REMAKE_TYPE game = gs.FRIENDLY_MATCH_REMAKE_TYPE.FRIENDLY_MATCH_REMAKE_TYPE_MAX;
            gs.PLAY_TYPE play = gs.PLAY_TYPE.PLAY_TYPE_STROKE;
            mgr.ConvertTypeServerToClient(gs.CUSTOMCONPETITION_TYPE.CUSTOMCONPETITION_TYPE_TEAM_NEARPIN, ref game, ref play);
            Assert.Equal(gs.FRIENDLY_MATCH_REMAKE_TYPE.FRIENDLY_MATCH_REMAKE_TYPE_TEAM, game);
            Assert.Equal(gs.PLAY_TYPE.PLAY_TYPE_NEARPIN, play);
            // The call reuses the same variables, so the STROKE and LONGPUTTING results show that
            // both arguments were overwritten again.
            mgr.ConvertTypeServerToClient(gs.CUSTOMCONPETITION_TYPE.CUSTOMCONPETITION_TYPE_SOLO_LONGPUTTING, ref game, ref play);
            Assert.Equal(gs.FRIENDLY_MATCH_REMAKE_TYPE.FRIENDLY_MATCH_REMAKE_TYPE_STROKE, game);
            Assert.Equal(gs.PLAY_TYPE.PLAY_TYPE_LONGPUTTING, play);
        }

        /// <summary>
        /// Sets the private m_SCount and m_ECount, which give the row's value range. Both ends are
        /// inclusive, as the asserts below show.
        /// </summary>
        static GrandChampionShipRewardInfo Reward(int s, int e)
        {
            GrandChampionShipRewardInfo r = new GrandChampionShipRewardInfo();
            TestData.Set(r, "m_SCount", s);
            TestData.Set(r, "m_ECount", e);
            return r;
        }

        [Fact]
        public void Job19_cut_off_and_reward_rows()
        {
            GrandChampionShipManager mgr = new GrandChampionShipManager();
            // The cut-off is the base plus the tee value: 72 + 3 = 75.
            Assert.Equal(75, mgr.GetCutOff(72, 3));
            mgr.GrandMatchRewardInfoDic[1] = new List<GrandChampionShipRewardInfo> { Reward(1, 1), Reward(2, 10), Reward(11, 50) };
            // Value 10 falls in the 2 to 10 row and 11 in the 11 to 50 row. Value 51 is past the
            // last row, and group 2 has no list, so both give null.
            Assert.Equal(2, mgr.GetRewardInfo(1, 10).SCount);
            Assert.Equal(11, mgr.GetRewardInfo(1, 11).SCount);
            Assert.Null(mgr.GetRewardInfo(1, 51));
            Assert.Null(mgr.GetRewardInfo(2, 1));
        }

        static TeamMissionSet Mission(int eventIdx, DateTime start, DateTime end)
        {
            // A row of the team event data, without its XML.
            TeamMissionSet set = (TeamMissionSet)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(typeof(TeamMissionSet));
            set.mEventIndex = eventIdx;
            set.mSTime = start;
            set.mETime = end;
            return set;
        }

        [Fact]
        public void Job20_team_mission_stays_current_thirty_minutes_past_its_end()
        {
            TeamEventManager mgr = new TeamEventManager();
            DateTime now = Singleton<TimeManager>.Instance.GetCurrentTime();
            // The first mission ended 40 minutes ago, past the 30-minute grace period. The second
            // ended 20 minutes ago, so it is still current for event 1. Event 2 has no mission.
            TeamMissionSet ended = Mission(1, now.AddHours(-2), now.AddMinutes(-40));
            TeamMissionSet grace = Mission(1, now.AddHours(-1), now.AddMinutes(-20));
            List<TeamMissionSet> list = TestData.Get<List<TeamMissionSet>>(mgr, "mTeamMissionList");
            list.Add(ended);
            list.Add(grace);
            Assert.Same(grace, mgr.GetCurTeamMission(1));
            Assert.Null(mgr.GetCurTeamMission(2));
            Assert.Same(grace, mgr.GetLatelyTeamMission(1));
        }
    }
}
