/*
 * Pins how CRewardData.GetNeedHeart picks a heart cost from the Single or Multi result table by
 * hole count, using a small RewardData script written for the test.
 */
using Xunit;

namespace Game.Tests.Modes
{
    /// <summary>
    /// Job 4 (entry cost): the hearts a round costs by its holes, game type and mode (RewardData).
    /// </summary>
    [Collection("Modes")]
    public class HeartRulesTests
    {
        static CRewardData Data()
        {
            // Each table has two rows: single costs 1 and 2 for 3 and 9 holes, multi costs 1 and
            // 3, so each expected value points to one row.
            TestData.UseScript("RewardData",
                "<db><SingleResultInfos><SingleResult_Info HOLE='3' EXPGP_EXPAND_COUNT='1'/><SingleResult_Info HOLE='9' EXPGP_EXPAND_COUNT='2'/></SingleResultInfos>" +
                "<MultiResultInfos><MultiResult_Info HOLE='3' EXPGP_EXPAND_COUNT='1'/><MultiResult_Info HOLE='9' EXPGP_EXPAND_COUNT='3'/></MultiResultInfos></db>");
            CRewardData data = new CRewardData();
            data.Parse("GAMEDATA/RewardData");
            return data;
        }

        [Fact]
        public void Single_and_friend_rounds_cost_by_their_holes()
        {
            CRewardData data = Data();
            Assert.Equal(1, data.GetNeedHeart(3, gs.Tournament.GAME_TYPE.GAME_TYPE_SINGLE, global::NetMessage.eGAME_MODE_.GAME_MODE_STROKE));
            Assert.Equal(2, data.GetNeedHeart(9, gs.Tournament.GAME_TYPE.GAME_TYPE_FRIEND, global::NetMessage.eGAME_MODE_.GAME_MODE_STROKE));
            // A friend round's 9 holes cost 2, from the single table, not the multi table's 3; 6
            // holes, with no row, cost 0.
            Assert.Equal(0, data.GetNeedHeart(6, gs.Tournament.GAME_TYPE.GAME_TYPE_SINGLE, global::NetMessage.eGAME_MODE_.GAME_MODE_STROKE));
        }

        [Fact]
        public void A_multi_PvP_round_costs_the_three_hole_row_whatever_its_holes()
        {
            CRewardData data = Data();
            // For GAME_MODE_PVP1 the multi table's 3-hole row (1) is used even for 9 holes; the
            // stroke mode reads the 9-hole row (3).
            Assert.Equal(1, data.GetNeedHeart(9, gs.Tournament.GAME_TYPE.GAME_TYPE_MULTI, global::NetMessage.eGAME_MODE_.GAME_MODE_PVP1));
            Assert.Equal(3, data.GetNeedHeart(9, gs.Tournament.GAME_TYPE.GAME_TYPE_MULTI, global::NetMessage.eGAME_MODE_.GAME_MODE_STROKE));
        }
    }
}
