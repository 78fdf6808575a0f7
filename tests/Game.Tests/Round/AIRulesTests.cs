// AI opponents (job 21): their simulated hole scores and their data.
using Xunit;

namespace Game.Tests.Round
{
    [Collection("Round")]
    public class AIRulesTests
    {
        // Rule: a draw below the good share takes a stroke off, one in the bad share after it adds
        // a stroke, the rest leaves the score.
        [Fact]
        public void TheScoreFactorMovesTheScoreByOneStroke()
        {
            SimulManager simul = new SimulManager();
            Assert.Equal(3, simul.CalScoreFactor(0.1f, 4, 0.2f, 0.1f));
            Assert.Equal(5, simul.CalScoreFactor(0.25f, 4, 0.2f, 0.1f));
            Assert.Equal(4, simul.CalScoreFactor(0.3f, 4, 0.2f, 0.1f));
            Assert.Equal(4, simul.CalScoreFactor(0.9f, 4, 0.2f, 0.1f));
        }

        // Rule: only the sign of the comparison with the friend counts; a tie gives 0.
        [Fact]
        public void TheFriendFactorFollowsWhoIsAhead()
        {
            SimulManager simul = new SimulManager();
            Assert.Equal(0f, simul.CalFriendFactor(3, 3));
            Assert.True(simul.CalFriendFactor(2, 5) <= simul.CalFriendFactor(5, 2));
        }

        // The shipped NPCs: each with its name, level, abilities and score on each hole; a clone
        // for each room, so rooms do not share join info.
        [Fact]
        public void TheShippedNPCsComeWithTheirHoleScores()
        {
            RoundCollection.ShippedData();
            AINPCManager npcs = new AINPCManager();
            NetAIPlayer smith = npcs.GetNPC(2);
            Assert.NotNull(smith);
            Assert.Equal("Smith", smith.m_strNick);
            Assert.Equal(5, smith.GetJoinInfo().level);
            Assert.Equal(40, smith.GetJoinInfo().ability[0]);
            Assert.Equal(-1, smith.m_iHoleScore[0]);
            Assert.True(smith.GetJoinInfo().aiPlayer);
            Assert.NotSame(smith.GetJoinInfo(), npcs.GetNPC(2).GetJoinInfo());
            Assert.Null(npcs.GetNPC(99));
        }
    }
}
