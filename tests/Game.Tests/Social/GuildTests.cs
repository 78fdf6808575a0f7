using System;
using System.Collections.Generic;
using NetMessage;
using gs;
using Xunit;

namespace Game.Tests.Social
{
    [Collection("Social")]
    public class GuildTests
    {
        static CPacketWrapper Answer(byte[] body)
        {
            return new CPacketWrapper((short)body.Length, 0, (short)body.Length, 0, body);
        }

        // Rule: the members of the member list answer rank by weekly fame.
        [Fact]
        public void MembersRankByWeeklyFame()
        {
            byte[] body = new byte[8192];
            int pos = 0;
            CONVERT_DATA.ByteToStream(ref body, ref pos, 1);
            CONVERT_DATA.UShortToStream(ref body, ref pos, 0);
            CONVERT_DATA.IntToStream(ref body, ref pos, 55);
            CONVERT_DATA.ByteToStream(ref body, ref pos, 2);
            for (int i = 0; i < sGAME_ANS_GUILD_MEMBER_LIST.MAX_GUILD_MEMBER; ++i)
            {
                GUILDMEMBERINFO member = new GUILDMEMBERINFO();
                if (i < 2)
                {
                    member.hubUniqueId = 1000 + i;
                    "member".ToCharArray().CopyTo(member.loginId, 0);
                    member.guildGrade = (byte)(i == 0 ? 10 : 40);
                    member.weeklyFame = 50 * (i + 1);
                    member.guildWarJoin = 1;
                }
                member.MakeByteStream(ref body, ref pos);
            }

            Singleton<CNetwork>.Instance.OnGameAnsGuildMemberList(null, Answer(body));

            GuildManager guild = Singleton<GuildManager>.Instance;
            Assert.Equal(2, guild.mGuildMemberList.Count);
            Assert.Equal(1001, guild.mGuildMemberList[1].m_nHubUniqueId);
            Assert.Equal(40, guild.mGuildMemberList[1].m_btGuildGrade);
            Assert.True(guild.mGuildMemberList[0].m_bIsJoinGuildWar);
            // Ranks follow weekly fame: the member with 100 is first, the one with 50 second.
            Assert.Equal(2, guild.GetRank(50));
            Assert.Equal(1, guild.GetRank(100));
        }

        // Rules: the guild level is the first fame band holding the fame; a gap gives 1, above all gives the max.
        [Fact]
        public void GuildLevelPicksTheFameBand()
        {
            GuildManager guild = new GuildManager();
            guild.m_nGuildMaxLevel = 9;
            guild.m_ListGuildLevelData.Add(new GuildLevelData { m_nGuildLevel = 1, m_nMinFame = 0, m_nMaxFame = 99 });
            guild.m_ListGuildLevelData.Add(new GuildLevelData { m_nGuildLevel = 2, m_nMinFame = 200, m_nMaxFame = 299 });
            Assert.Equal(1, guild.PickGuildLevel(50));
            Assert.Equal(2, guild.PickGuildLevel(200));
            Assert.Equal(1, guild.PickGuildLevel(150));
            Assert.Equal(9, guild.PickGuildLevel(1000));
        }

        // Rule: the mission group is the one of the grade whose member range holds the count.
        [Fact]
        public void MissionGroupMatchesGradeAndMemberCount()
        {
            GuildManager guild = new GuildManager();
            guild.m_ListGuildMissionGroupData.Add(new GuildMissionGroupData { m_nGroupGrade = 1, m_nMemberMinCount = 1, m_nMemberMaxCount = 10 });
            guild.m_ListGuildMissionGroupData.Add(new GuildMissionGroupData { m_nGroupGrade = 1, m_nMemberMinCount = 11, m_nMemberMaxCount = 30 });
            Assert.Equal(11, guild.GetGuildMissionGroupData(20, 1).m_nMemberMinCount);
            Assert.Null(guild.GetGuildMissionGroupData(20, 2));
            Assert.Null(guild.GetGuildMissionGroupData(31, 1));
        }

        // Data: the shipped guild table parses, and its fame bands and mission groups are read.
        [Fact]
        public void ShippedGuildScriptParses()
        {
            TestData.UseGameData();
            GuildManager guild = new GuildManager();
            Assert.True(guild.Parse("GAMEDATA/GuildScript"));
            Assert.Equal(2, guild.PickGuildLevel(1500));
            Assert.Equal(guild.m_nGuildMaxLevel, guild.PickGuildLevel(100000));
            Assert.Equal(21, guild.GetGuildMissionGroupData(25, 1).m_nMemberMinCount);
        }

        // Rules: a guild match reward is the first band of the league holding the rank; the course
        // turns with the match id through the league's courses.
        [Fact]
        public void GuildMatchRewardBandAndCourseByMatchId()
        {
            GuildMatchMgr match = new GuildMatchMgr();
            GUILDMATCH_REWARD_TYPE gp = GUILDMATCH_REWARD_TYPE.REWARD_TYPE_GP;
            match.mRewardDataSet.Add(1, new List<GuildMatchRewardData> {
                new GuildMatchRewardData(1, "rank", 1, 3, gp, 0, 100, gp, 0, 0, gp, 0, 0, gp, 0, 0),
                new GuildMatchRewardData(1, "rank", 2, 10, gp, 0, 50, gp, 0, 0, gp, 0, 0, gp, 0, 0) });
            Assert.Same(match.mRewardDataSet[1][0], match.GetRewardData(1, 2));
            Assert.Same(match.mRewardDataSet[1][1], match.GetRewardData(1, 4));
            Assert.Null(match.GetRewardData(1, 11));
            Assert.Null(match.GetRewardData(2, 1));

            Assert.Equal(0, match.GetCourseSetID());
            match.mCourseSet.Add(5, new List<int> { 101, 102, 103 });
            match.mGuildLeagueId = 5;
            match.mGuildMatchId = 7;
            Assert.Equal(102, match.GetCourseSetID());
        }
    }
}
