using NetMessage;
using Xunit;

namespace Game.Tests.NetMessageTests
{
    public class GuildMessageTests
    {
        [Fact]
        public void GuildInfoStructRoundTrips()
        {
            GUILDINFO guild = new GUILDINFO();
            guild.guildUniqueId = 12;
            "Eagles".ToCharArray().CopyTo(guild.guildName, 0);
            guild.emblemId = 3;
            guild.languageCode = 2;
            guild.memberLimit = 30;
            guild.rankHistory[6] = 4;
            guild.missionHistory[1] = 9;

            byte[] stream = new byte[10240];
            int written = 0;
            guild.MakeByteStream(ref stream, ref written);
            GUILDINFO back = new GUILDINFO();
            int read = 0;
            back.ParseByteStream(ref stream, ref read);

            Assert.Equal(written, read);
            Assert.Equal(12, back.guildUniqueId);
            Assert.Equal("Eagles", new string(back.guildName).TrimEnd('\0'));
            Assert.Equal(2, back.languageCode);
            Assert.Equal(30, back.memberLimit);
            Assert.Equal(4, back.rankHistory[6]);
            Assert.Equal(9, back.missionHistory[1]);
        }

        [Fact]
        public void GuildWarRewardAnswerIsParsed()
        {
            byte[] stream = new byte[10240];
            int pos = 0;
            CONVERT_DATA.ByteToStream(ref stream, ref pos, 1);
            CONVERT_DATA.UShortToStream(ref stream, ref pos, 0);
            CONVERT_DATA.ByteToStream(ref stream, ref pos, 2);

            sGAME_ANS_GUILD_WAR_RECV_REWARD ans = new sGAME_ANS_GUILD_WAR_RECV_REWARD(null);
            ans.ParseByteStream(ref stream);

            Assert.Equal(1, ans.ack);
            Assert.Equal(0, ans.err);
            Assert.Equal(2, ans.result);
        }
    }
}
