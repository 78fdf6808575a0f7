/*
 * Checks the PvP ladder's versus rules against a small reward script: the fee and daily limit from
 * the control row, the walk through the win-streak thresholds, the block test against its
 * thresholds, and the tie marks the rank manager puts on rows of equal rank. The streak and block
 * tests each get a fresh manager from Manager(), which installs the script first and only then
 * constructs the manager, so the manager sees these rows. The tie test fills a rank manager
 * directly and reads its private row list back by field name.
 */
using System.Collections.Generic;
using Xunit;

namespace Game.Tests.Modes
{
    /// <summary>
    /// Job 14 (PvP ladder): the win-streak and block thresholds of the versus data, and the tie
    /// marks of the ladder ranking.
    /// </summary>
    [Collection("Modes")]
    public class PvpRulesTests
    {
        static PVPStreakInfoManager Manager()
        {
            // Streak thresholds 3 and 5, block thresholds 4 and 9, and one control row whose heart
            // fee 2 and daily limit 5 the first test reads back.
            TestData.UseScript("VersusRewardData",
                "<db><VersusWinReward_Set><WinningStreak nWinningStreak='3'/><WinningStreak nWinningStreak='5'/></VersusWinReward_Set>" +
                "<VersusBlockReward_Set><WinningBlock nWinningBlock='4'/><WinningBlock nWinningBlock='9'/></VersusBlockReward_Set>" +
                "<VersusControl_Set><VersusControl nFee_Heart='2' nDailyReward_Limit='5' nRanking_Delay='1' nStart_PVPPoint='1000' nReset_PVPPoint='1000' stReset_Day='Monday' stReset_Time='05:00:00'/></VersusControl_Set></db>");
            return new PVPStreakInfoManager();
        }

        [Fact]
        public void Job14_ladder_reads_the_fee_and_streak_table()
        {
            PVPStreakInfoManager mgr = Manager();
            Assert.Equal(2, mgr.m_FeeCount);
            Assert.Equal(5, mgr.DailyRewardRecvLimit);
        }

        [Fact]
        public void NextWinningStreak_is_first_then_next_then_max_keeping_the_last_threshold()
        {
            PVPStreakInfoManager mgr = Manager();
            int next = 0;
            // Traced: from 0 the first threshold 3 is next (FIRST); from 3 it is 5 (NEXT); from 5
            // none is left, so MAX comes back and next stays 5.
            Assert.Equal(PVPStreakInfoManager.WINSTREAK_TYPE.WINSTREAK_TYPE_FIRST, mgr.GetNextWinningStreak(0, ref next));
            Assert.Equal(3, next);
            Assert.Equal(PVPStreakInfoManager.WINSTREAK_TYPE.WINSTREAK_TYPE_NEXT, mgr.GetNextWinningStreak(3, ref next));
            Assert.Equal(5, next);
            Assert.Equal(PVPStreakInfoManager.WINSTREAK_TYPE.WINSTREAK_TYPE_MAX, mgr.GetNextWinningStreak(5, ref next));
            Assert.Equal(5, next);
        }

        [Fact]
        public void Block_is_on_once_any_threshold_is_reached()
        {
            PVPStreakInfoManager mgr = Manager();
            // 3 is below the lowest block threshold 4, so the block is off; 4 meets that threshold
            // and 100 passes both.
            Assert.False(mgr.IsEnableBlock(3));
            Assert.True(mgr.IsEnableBlock(4));
            Assert.True(mgr.IsEnableBlock(100));
        }

        /// <summary>
        /// Builds a ranking row with only the user id and rank set, which is all the tie marking is
        /// tested on here.
        /// </summary>
        static global::NetMessage.PVP_RANK_INFO Row(long uid, int rank)
        {
            global::NetMessage.PVP_RANK_INFO info = new global::NetMessage.PVP_RANK_INFO();
            info.uId = uid;
            info.pvpRankData.rank = rank;
            return info;
        }

        [Fact]
        public void SetTieRank_marks_the_rows_after_the_first_of_an_equal_rank()
        {
            PvPRankMgr mgr = new PvPRankMgr();
            mgr.AddWorldRank(Row(1, 1));
            mgr.AddWorldRank(Row(2, 2));
            mgr.AddWorldRank(Row(3, 2));
            mgr.AddWorldRank(Row(4, 4));
            // Ranks 1, 2, 2, 4: only the second row of rank 2 should be marked.
            mgr.SetTieRank();
            List<PvPRankData> rows = TestData.Get<List<PvPRankData>>(mgr, "_listRankInfo");
            Assert.False(rows[0]._bTie);
            Assert.False(rows[1]._bTie);   // the first of the tied pair keeps no mark
            Assert.True(rows[2]._bTie);
            Assert.False(rows[3]._bTie);
        }
    }
}
