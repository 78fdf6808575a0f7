using Xunit;

namespace Game.Tests.Modes
{
    /// <summary>
    /// Job 11 (world career): a round's result is checked against the stage's three missions, each by
    /// the handler named after its mission type (CHECK_&lt;TYPE&gt;_MISSION); a count of -100 in the
    /// stroke win mission means a win is enough, the other counts are the level's.
    /// </summary>
    [Collection("Modes")]
    public class WorldCareerRulesTests
    {
        [Fact]
        public void A_won_round_over_par_clears_the_win_and_the_holes_out_but_not_the_score()
        {
            TestData.UseGameData();
            WorldCareerManager mgr = Singleton<WorldCareerManager>.Instance;
            mgr.Parse("GAMEDATA/WorldCareerScript");
            mgr.m_nCurrentLevel = 1;
            mgr.m_CurrentWorldCareerStageInfo = mgr.GetWorldCareerStageInfoUsingInfoIndex(101);
            mgr.m_CurrentWorldCareerInGameClearInfo = new WorldcareerClearInfo();

            global::NetMessage.sGAME_NOT_GAME_RESULT result = new global::NetMessage.sGAME_NOT_GAME_RESULT(null);
            Singleton<LoginData>.Instance.GetLoginID(out result.data.loginId);
            result.data.rank = 1;
            result.data.totalScore = 2;
            foreach (global::NetMessage.HOLE_SCORE_INFO hole in result.data.holeScores)
                hole.score = 1;
            result.data.holeScores[0].score = 0;

            mgr.MissionClearChecker(result);
            Assert.Equal(new[] { 1, 0, 1 }, mgr.m_CurrentWorldCareerInGameClearInfo.m_nClear);
        }

        // Job 11 (the stage's fee): a world career stage costs what its stage info asks in its money (a free
        // tournament of hearts otherwise), and what the player lacks of it stops the round's start.
        [Fact]
        public void A_stage_asks_its_own_fee_in_its_own_money()
        {
            TestData.UseGameData();
            TestData.Forget<DivisionManager>();
            Singleton<DivisionManager>.Instance.Parse("GAMEDATA/DivisionScript");
            Singleton<DivisionManager>.Instance.m_kTournamentManager.Parse("GAMEDATA/TournamentScript");
            Tournament stageTour = Singleton<DivisionManager>.Instance.GetTournament(9401);
            WorldCareerManager mgr = Singleton<WorldCareerManager>.Instance;
            mgr.Parse("GAMEDATA/WorldCareerScript");
            mgr.m_CurrentWorldCareerStageInfo = mgr.GetWorldCareerStageInfoUsingInfoIndex(101);
            RoomManager room = Singleton<RoomManager>.Instance;
            room.MyPlayer.m_MyInfo.drink = 0;
            Assert.Equal(1, room.GetNeedFeeClient(stageTour));

            mgr.m_CurrentWorldCareerStageInfo.m_FeeType = gs.eFEE_TYPE.FEE_GP;
            mgr.m_CurrentWorldCareerStageInfo.m_FeeCount = 500;
            room.MyPlayer.m_MyInfo.gpMoney = 300;
            room.MyPlayer.m_MyInfo.paidGpMoney = 100;
            Assert.Equal(100, room.GetNeedFeeClient(stageTour));
            room.MyPlayer.m_MyInfo.paidGpMoney = 200;
            Assert.Equal(0, room.GetNeedFeeClient(stageTour));
        }
    }
}
