/*
 * Checks which hole bonus the world rank manager picks from the current title's bonus list, which
 * it finds through the current competition's bonus index. A hole-in-one needs par + score == 1 and
 * is tested before albatross and eagle, so (4, -3) is a hole-in-one while (5, -3) is an albatross.
 * With no current competition there is no bonus.
 */
using System.Collections.Generic;
using Xunit;

namespace Game.Tests.Modes
{
    /// <summary>
    /// Job 13 (world rank): the bonus of a hole — the hole-in-one test is par + score == 1 and comes
    /// first, then albatross (−3) and eagle (−2); nothing without a current title and competition.
    /// </summary>
    [Collection("Modes")]
    public class WorldRankRulesTests
    {
        static WorldRankBonusRewardRound Bonus(gs.WORLDRANK_REWARD_BONUS_TYPE type)
        {
            WorldRankBonusRewardRound b = new WorldRankBonusRewardRound();
            b.eType = type;
            return b;
        }

        static WorldRankManager Manager()
        {
            WorldRankManager mgr = new WorldRankManager();
            WorldRankTitleInfo title = new WorldRankTitleInfo();
            // Key 7 is the index the competition names in m_iBunusRewardIdx below, which ties the
            // competition to this list.
            title.m_DicBonusRewardRound[7] = new List<WorldRankBonusRewardRound>
            {
                Bonus(gs.WORLDRANK_REWARD_BONUS_TYPE.REWARD_BONUS_TYPE_HOLEINONE),
                Bonus(gs.WORLDRANK_REWARD_BONUS_TYPE.REWARD_BONUS_TYPE_ALBATROSS),
                Bonus(gs.WORLDRANK_REWARD_BONUS_TYPE.REWARD_BONUS_TYPE_EAGLE),
            };
            WorldRankConpetitionInfo competition = new WorldRankConpetitionInfo();
            competition.m_iBunusRewardIdx = 7;
            mgr.CurrentTitle = title;
            mgr.CurrentConpetition = competition;
            return mgr;
        }

        [Fact]
        public void Bonus_of_a_hole_by_its_score()
        {
            WorldRankManager mgr = Manager();
            Assert.Equal(gs.WORLDRANK_REWARD_BONUS_TYPE.REWARD_BONUS_TYPE_HOLEINONE, mgr.GetWorldRankBonusReward(4, -3).eType);
            Assert.Equal(gs.WORLDRANK_REWARD_BONUS_TYPE.REWARD_BONUS_TYPE_ALBATROSS, mgr.GetWorldRankBonusReward(5, -3).eType);
            Assert.Equal(gs.WORLDRANK_REWARD_BONUS_TYPE.REWARD_BONUS_TYPE_EAGLE, mgr.GetWorldRankBonusReward(4, -2).eType);
            // (4, -1) is one under par: none of the three tests holds, so null comes back rather
            // than a bonus.
            Assert.Null(mgr.GetWorldRankBonusReward(4, -1));
        }

        [Fact]
        public void No_bonus_without_a_current_competition()
        {
            WorldRankManager mgr = Manager();
            // With the title kept but the competition cleared, even the hole-in-one case (4, -3)
            // gives null.
            mgr.CurrentConpetition = null;
            Assert.Null(mgr.GetWorldRankBonusReward(4, -3));
        }
    }
}
