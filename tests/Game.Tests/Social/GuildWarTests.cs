using System;
using System.Collections.Generic;
using NetMessage;
using Xunit;

namespace Game.Tests.Social
{
    [Collection("Social")]
    public class GuildWarTests
    {
        static void WriteRound(ref byte[] body, ref int pos, string left, int leftStar, string right, int rightStar)
        {
            GUILD_LEAGUE_ROUND_INFO info = new GUILD_LEAGUE_ROUND_INFO();
            left.ToCharArray().CopyTo(info.leftGuildName, 0);
            right.ToCharArray().CopyTo(info.rightGuildName, 0);
            info.leftGuildGainStar = leftStar;
            info.rightGuildGainStar = rightStar;
            info.MakeByteStream(ref body, ref pos);
        }

        // Rule: the league round answer puts the player's guild's match first, wherever it came;
        // a round with no result shows one empty match.
        [Fact]
        public void LeagueRoundPutsTheOwnMatchFirst()
        {
            GUILDINFO mine = new GUILDINFO();
            "MINE".ToCharArray().CopyTo(mine.guildName, 0);
            Singleton<GuildManager>.Instance.guildInfo = mine;
            Singleton<GuildWarMgr>.Instance.m_GuildWarUiInstance = null;
            Singleton<GuildWarMgr>.Instance.m_bCallFromLeagueInfoMathingRound = true;

            byte[] body = new byte[4096];
            int pos = 0;
            CONVERT_DATA.ByteToStream(ref body, ref pos, 1);
            CONVERT_DATA.UShortToStream(ref body, ref pos, 0);
            CONVERT_DATA.IntToStream(ref body, ref pos, 3);
            CONVERT_DATA.IntToStream(ref body, ref pos, 2);
            WriteRound(ref body, ref pos, "B", 4, "C", 4);
            WriteRound(ref body, ref pos, "A", 2, "MINE", 5);
            for (int i = 2; i < 5; ++i)
                WriteRound(ref body, ref pos, string.Empty, 0, string.Empty, 0);

            Singleton<CNetwork>.Instance.OnGameAnsGuildWarLeagueRoundInfo(null, new CPacketWrapper((short)pos, 0, (short)pos, 0, body));

            GuildWarLeagueRoundResult round = Singleton<GuildWarMgr>.Instance.GetMyGuildWarLeagueRoundInfo();
            Assert.Equal("MINE", round.m_strRightGuildName);
            Assert.Equal("B", Singleton<GuildManager>.Instance.m_ListGuildWarLeagueRoundResultData[1].m_strLeftGuildName);

            // A round with no result shows an empty match.
            Singleton<CNetwork>.Instance.NotThisTimeGuildWarRound();
            Assert.Equal(eGUILD_WAR_LEAGUE_ROUND_RESULT.NOTHING, Singleton<GuildWarMgr>.Instance.GetMyGuildWarLeagueRoundInfo().m_eRoundResult);
        }

        // Rule: the war state's answer sets the war's state and ends the refresh it answers; each state of the info
        // group (an error, no war, the war's info coming) is one the war board's countdown leaves alone, its
        // UI_GuildWar.Update skipping INFO_ERROR through INFO_MYGUILDWAR_INFOGETTING.
        [Fact]
        public void WarStateAnswerSetsTheStateAndInfoStatesAreLeftAlone()
        {
            GuildWarMgr war = Singleton<GuildWarMgr>.Instance;
            war.m_GuildWarUiInstance = null;
            foreach (eGUILDWAR_STATE state in new[] { eGUILDWAR_STATE.GUILDWAR_INFO_ERROR, eGUILDWAR_STATE.GUILDWAR_INFO_NOGUILDWAR,
                eGUILDWAR_STATE.GUILDWAR_INFO_GETTING, eGUILDWAR_STATE.GUILDWAR_INFO_MYGUILDWAR_INFOGETTING })
            {
                war.mRefresh = true;
                byte[] body = new byte[64];
                int pos = 0;
                CONVERT_DATA.ByteToStream(ref body, ref pos, 1);
                CONVERT_DATA.UShortToStream(ref body, ref pos, 0);
                CONVERT_DATA.ByteToStream(ref body, ref pos, (byte)state);
                CONVERT_DATA.IntToStream(ref body, ref pos, 3);
                CONVERT_DATA.IntToStream(ref body, ref pos, 2);
                Singleton<CNetwork>.Instance.OnGameAnsGuildWarState(null, new CPacketWrapper((short)pos, 0, (short)pos, 0, body));

                Assert.Equal(state, war.m_eGuildWarState);
                Assert.False(war.mRefresh);
                Assert.InRange(war.m_eGuildWarState, eGUILDWAR_STATE.GUILDWAR_INFO_ERROR, eGUILDWAR_STATE.GUILDWAR_INFO_MYGUILDWAR_INFOGETTING);
            }
            Assert.Equal(2, war.mGuildWarCurrentRound);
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

        // Data: the shipped guild war table parses: tickets, final round, league and ranking rewards.
        [Fact]
        public void ShippedGuildWarScriptParses()
        {
            TestData.UseGameData();
            GuildWarMgr war = new GuildWarMgr();
            Assert.True(war.Parse("GAMEDATA/GuildWarScript"));
            Assert.Equal(3, war.mRemainGameTicketMaxCount);
            Assert.Equal(9, war.m_nGuildWarFinalRound);
            Assert.Equal(50, war.GetGuildWarReward(1, 1).m_iRewardCount[0]);
            Assert.Equal(2, war.GetGuildWarRankingReward(5).m_iID);
            Assert.Equal(2, war.GetGuildWarEmblemReward(1).m_nEmblemIndex[1]);
        }

        // Rule: a league round goes to the side with more stars; equal stars draw.
        [Fact]
        public void LeagueRoundGoesToTheSideWithMoreStars()
        {
            GuildWarMgr war = Singleton<GuildWarMgr>.Instance;
            Assert.Equal(eGUILD_WAR_LEAGUE_ROUND_RESULT.LEFT_WIN, war.GetGuildwarRoundResult(3, 1));
            Assert.Equal(eGUILD_WAR_LEAGUE_ROUND_RESULT.RIGHT_WIN, war.GetGuildwarRoundResult(1, 3));
            Assert.Equal(eGUILD_WAR_LEAGUE_ROUND_RESULT.DRAW, war.GetGuildwarRoundResult(2, 2));
        }

        // Rule: the first win over a defender takes the first-win medals (2), the second the
        // second-win medals (1), later ones none; lost attacks take nothing. The defender's first
        // and second losses are counted apart.
        [Fact]
        public void MedalsGoToTheFirstAndSecondWinsOverADefender()
        {
            TestData.UseScripts("test_guildwar", "<db><GuildWar_GT_Set><GuildWar_GT_info GT_Count=\"3\" Get_Score1=\"2\" Get_Score2=\"1\"/></GuildWar_GT_Set></db>");
            GuildWarMgr war = Singleton<GuildWarMgr>.Instance;
            war.Parse("GAMEDATA/test_guildwar");
            List<GuildMemberListData> attackers = new List<GuildMemberListData> { new GuildMemberListData { m_nHubUniqueId = 1 } };
            List<GuildMemberListData> defenders = new List<GuildMemberListData> { new GuildMemberListData { m_nHubUniqueId = 2, m_nGuildWarRemainMedalCount = 3 } };
            List<GUILDWAR_HISTORY> history = new List<GUILDWAR_HISTORY>();
            foreach (byte result in new byte[] { 0, 1, 1, 1 })
                history.Add(new GUILDWAR_HISTORY { attackerhubUniqueid = 1, defenderHubUniqueid = 2, result = result });

            war.GetMedalCalculate(history, ref attackers, ref defenders);

            Assert.Equal(3, attackers[0].m_nGuildWarTakingMedalCount);
            Assert.Equal(0, defenders[0].m_nGuildWarRemainMedalCount);
            Assert.Equal(2, defenders[0].m_nGuildWarLoseCount);
            Assert.Equal(1, war.mMyGuildWarResultValue[(int)eGUILDWAR_RESULT.LOSE]);
            Assert.Equal(1, war.mMyGuildWarResultValue[(int)eGUILDWAR_RESULT.SPECIAL_LOSE]);
        }
    }
}
