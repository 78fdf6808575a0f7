using Xunit;

namespace Game.Tests.Modes
{
    /// <summary>
    /// Job 10 (career quests): the quest sheet's quests of a tournament, a quest shown once the one before it is
    /// cleared, the clears the login's quest bits tell, and a tournament that opens the next one with more than half
    /// of its shown quests' stars (half of an even total).
    /// </summary>
    [Collection("Modes")]
    public class QuestRulesTests
    {
        [Fact]
        public void The_login_clears_open_the_next_tournament_past_half_the_stars_shown()
        {
            TestData.UseGameData();
            TestData.Forget<DivisionManager>();
            TestData.Forget<QuestManager>();
            Singleton<DivisionManager>.Instance.Parse("GAMEDATA/DivisionScript");
            Singleton<DivisionManager>.Instance.m_kTournamentManager.Parse("GAMEDATA/TournamentScript");
            Singleton<DivisionManager>.Instance.m_kTournamentManager.ParseQuestCsv("GAMEDATA/QuestScript");
            QuestManager quests = Singleton<QuestManager>.Instance;
            quests._questInfo = new global::NetMessage.QUEST_INFO();

            // quests 1 (1 star) and 2 (2 stars); quest 3 waits for quest 1
            Assert.Equal(new[] { 1, 2 }, quests.GetQuestList(1001).ConvertAll(q => q.mIndex).ToArray());
            Assert.False(quests.EnableQuestCheck(1001));

            // the login clears quest 1 (bit 1): 1 of 3 stars, and quest 3 shows
            quests._questInfo.completedList[0] = 0x02;
            quests.LoadClearDataFromServer();
            Assert.Equal(new[] { 1, 2, 3 }, quests.GetQuestList(1001).ConvertAll(q => q.mIndex).ToArray());
            Assert.False(quests.EnableQuestCheck(1001));

            // and quest 3 (bit 3): 2 of 4 stars
            quests._questInfo.completedList[0] = 0x0A;
            quests.LoadClearDataFromServer();
            Assert.True(quests.EnableQuestCheck(1001));
        }
    }
}
