using gs;
using NetMessage;
using Xunit;

namespace Game.Tests.Modes
{
    /// <summary>
    /// Job 15 (friendly rooms): a new room's setup comes from the data's first course, tee, holes and
    /// distance group, and a type the data lacks falls back to stroke play.
    /// </summary>
    [Collection("Modes")]
    public class FriendlyRulesTests
    {
        [Fact]
        public void A_new_room_takes_the_first_entries_and_the_first_distance_group()
        {
            TestData.UseGameData();
            FriendlyMatchRemakeMgr mgr = new FriendlyMatchRemakeMgr();
            mgr.Init();
            mgr.SetGameType(FRIENDLY_MATCH_REMAKE_TYPE.FRIENDLY_MATCH_REMAKE_TYPE_TEAM);
            Assert.Equal(FRIENDLY_MATCH_REMAKE_TYPE.FRIENDLY_MATCH_REMAKE_TYPE_STROKE, mgr.SelectedGameType.Type);
            Tournament_Made made = mgr.SelectedTournamentMade;
            Assert.Equal(eFRIENDLY_DISTANCE.FRIENDLY_DIST_1, made.m_iDistanceLimitIndex);
            Assert.Equal(2559901, made.m_CoursePreset);
            Assert.Equal(3, made.m_byHoleCount);
            Assert.Equal(4, made.m_byJoinMax);
        }
    }
}
