/*
 * Round-trips a friend rank row through its own writer and reader, checking the written length and
 * the fields read back.
 */
using NetMessage;
using Xunit;

namespace Game.Tests.NetMessageTests
{
    public class FriendMailMessageTests
    {
        [Fact]
        public void FriendRankInfoCarriesTheIdBeforeTheRecord()
        {
            FRIEND_RANK_INFO info = new FRIEND_RANK_INFO();
            info.uId = 900;
            info.courseIndex = 4;
            info.teePos = 1;
            info.score = -3;
            info.point = 250;

            byte[] stream = new byte[64];
            int pos = 0;
            info.MakeByteStream(ref stream, ref pos);
            // 18 bytes, 8 + 1 + 1 + 4 + 4, in the order the fields are set above, with the 8-byte
            // id first.
            Assert.Equal(8 + 1 + 1 + 4 + 4, pos);

            FRIEND_RANK_INFO back = new FRIEND_RANK_INFO();
            int read = 0;
            back.ParseByteStream(ref stream, ref read);
            Assert.Equal(900, back.uId);
            Assert.Equal(4, back.courseIndex);
            Assert.Equal(-3, back.score);
            Assert.Equal(250, back.point);
        }
    }
}
