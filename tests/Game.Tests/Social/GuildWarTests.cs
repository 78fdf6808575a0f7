using System;
using System.Collections.Generic;
using NetMessage;
using Xunit;

namespace Game.Tests.Social
{
    [Collection("Social")]
    public class GuildWarTests
    {
        // Job 35: the league round answer fills the round view with each match and its result.
        [Fact]
        public void LeagueRoundAnswerFillsTheRoundView()
        {
            GuildWarMgr war = Singleton<GuildWarMgr>.Instance;
            Assert.Equal(eGUILD_WAR_LEAGUE_ROUND_RESULT.LEFT_WIN, war.GetGuildwarRoundResult(5, 3));
            Assert.Equal(eGUILD_WAR_LEAGUE_ROUND_RESULT.RIGHT_WIN, war.GetGuildwarRoundResult(2, 3));
            Assert.Equal(eGUILD_WAR_LEAGUE_ROUND_RESULT.DRAW, war.GetGuildwarRoundResult(4, 4));

            Singleton<CNetwork>.Instance.NotThisTimeGuildWarRound();
            GuildWarLeagueRoundResult round = war.GetMyGuildWarLeagueRoundInfo();
            Assert.Equal(eGUILD_WAR_LEAGUE_ROUND_RESULT.NOTHING, round.m_eRoundResult);
        }

        // Rule: more stars win; fewer lose, specially when the enemy has less than twice mine.
        [Fact]
        public void WarResultLosesSpeciallyWhenTheEnemyHasLessThanTwiceMyStars()
        {
            GuildWarMgr war = Singleton<GuildWarMgr>.Instance;
            Assert.Equal(eGUILDWAR_RESULT.WIN, war.GetGuildwarResult(5, 4));
            Assert.Equal(eGUILDWAR_RESULT.DRAW, war.GetGuildwarResult(4, 4));
            Assert.Equal(eGUILDWAR_RESULT.SPECIAL_LOSE, war.GetGuildwarResult(3, 5));
            Assert.Equal(eGUILDWAR_RESULT.LOSE, war.GetGuildwarResult(2, 5));
        }

        // Rule: a reward row matches rank band and grade; a rank of 0 or less takes the first row.
        [Fact]
        public void RewardOfRankZeroIsTheFirstRow()
        {
            GuildWarMgr war = Singleton<GuildWarMgr>.Instance;
            war.mListGuildWarReward.Clear();
            war.mListGuildWarReward.Add(new GuildWarRewardData(2) { m_iMinRank = 1, m_iMaxRank = 3, m_nGrade = 2 });
            war.mListGuildWarReward.Add(new GuildWarRewardData(2) { m_iMinRank = 4, m_iMaxRank = 10, m_nGrade = 1 });
            Assert.Same(war.mListGuildWarReward[1], war.GetGuildWarReward(5, 1));
            Assert.Same(war.mListGuildWarReward[0], war.GetGuildWarReward(0, 1));
            Assert.Null(war.GetGuildWarReward(5, 2));
        }

        // Rule: the tickets left are the max minus one per attack the player made.
        [Fact]
        public void TicketsLeftCountThePlayersAttacks()
        {
            GuildWarMgr war = Singleton<GuildWarMgr>.Instance;
            long me = Singleton<LoginData>.Instance.uid;
            war.mRemainGameTicketMaxCount = 2;
            war.m_MyGuildMemeberHistoryList = new List<GUILDWAR_HISTORY> { new GUILDWAR_HISTORY { attackerhubUniqueid = me }, new GUILDWAR_HISTORY { attackerhubUniqueid = me + 1 } };
            Assert.Equal(1, war.GetRemainMyTicketCount());
        }
    }
}
