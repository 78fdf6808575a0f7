using System;
using Xunit;

namespace Game.Tests.Social
{
    [Collection("Social")]
    public class FriendRankingTests
    {
        // Rule: the week resets on Monday 00:00 and last week's result is fetched until 09:00.
        [Fact]
        public void WeeklyRankingResetsOnMondayAndFetchesLastWeekUntilNine()
        {
            FriendRankingManager ranking = new FriendRankingManager();
            DateTime sunday = new DateTime(2024, 3, 10, 23, 0, 0);
            Assert.Equal(new DateTime(2024, 3, 11), ranking.GetRankingResetTime(sunday));
            Assert.Equal(TimeSpan.FromHours(1), ranking.GetRemainRankingResetTime(sunday));
            Assert.False(ranking.IsEnableLastWeekRankingWindow(sunday));
            Assert.True(ranking.IsEnableLastWeekRankingWindow(new DateTime(2024, 3, 11, 8, 59, 0)));
            Assert.False(ranking.IsEnableLastWeekRankingWindow(new DateTime(2024, 3, 11, 9, 0, 0)));
        }

        // Data: the shipped friend ranking table parses and sets the Monday reset and the 09:00 window.
        [Fact]
        public void ShippedFriendRankingScriptParses()
        {
            SocialCollection.ShippedData();
            FriendRankingManager ranking = new FriendRankingManager();
            Assert.True(ranking.Parse("GAMEDATA/FriendRankingScript"));
            Assert.Equal(DayOfWeek.Monday, ranking.m_eResetDayOfWeek);
            Assert.Equal(9, ranking.m_nLastWeekWindowHour);
            Assert.Equal(24, ranking.nInvitationPeriod);
        }
    }
}
