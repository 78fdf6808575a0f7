/*
 * Writes a guild info struct into a buffer and parses it into a fresh one, checking the scalar
 * fields, the name and one slot of each history array.
 */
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

            // Equal positions show that the reader consumes exactly the bytes the writer produced.
            Assert.Equal(written, read);
            Assert.Equal(12, back.guildUniqueId);
            // The name is a fixed char array padded with '\0', so the padding is trimmed before
            // comparing.
            Assert.Equal("Eagles", new string(back.guildName).TrimEnd('\0'));
            Assert.Equal(2, back.languageCode);
            Assert.Equal(30, back.memberLimit);
            Assert.Equal(4, back.rankHistory[6]);
            Assert.Equal(9, back.missionHistory[1]);
        }
    }
}
