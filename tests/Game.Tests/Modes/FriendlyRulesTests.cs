using gs;
using NetMessage;
using Xunit;

namespace Game.Tests.Modes
{
    /// <summary>
    /// Job 15 (friendly rooms): a new room's setup comes from the data's first course, tee, holes and distance group
    /// of the type asked for (BuddyMatch's team row: four to start), and a type the data lacks falls back to stroke
    /// play.
    /// </summary>
    [Collection("Modes")]
    public class FriendlyRulesTests
    {
        [Fact]
        public void A_new_room_takes_the_first_entries_of_its_type()
        {
            TestData.UseGameData();
            FriendlyMatchRemakeMgr mgr = new FriendlyMatchRemakeMgr();
            mgr.Init();
            mgr.SetGameType(FRIENDLY_MATCH_REMAKE_TYPE.FRIENDLY_MATCH_REMAKE_TYPE_TEAM);
            Assert.Equal(FRIENDLY_MATCH_REMAKE_TYPE.FRIENDLY_MATCH_REMAKE_TYPE_TEAM, mgr.SelectedGameType.Type);
            Assert.Equal(4, mgr.SelectedGameType.JoinMin);
            Tournament_Made made = mgr.SelectedTournamentMade;
            Assert.Equal((eGAME_MODE_)FRIENDLY_MATCH_REMAKE_TYPE.FRIENDLY_MATCH_REMAKE_TYPE_TEAM, made.m_eGameMode);
            Assert.Equal(eFRIENDLY_DISTANCE.FRIENDLY_DIST_1, made.m_iDistanceLimitIndex);
            Assert.Equal(2559901, made.m_CoursePreset);
            Assert.Equal(3, made.m_byHoleCount);
            Assert.Equal(4, made.m_byJoinMax);

            mgr.SetGameType(FRIENDLY_MATCH_REMAKE_TYPE.FRIENDLY_MATCH_REMAKE_TYPE_MAX);
            Assert.Equal(FRIENDLY_MATCH_REMAKE_TYPE.FRIENDLY_MATCH_REMAKE_TYPE_STROKE, mgr.SelectedGameType.Type);
        }
    }
}
