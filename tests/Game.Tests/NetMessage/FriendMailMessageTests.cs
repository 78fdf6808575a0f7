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
            Assert.Equal(8 + 1 + 1 + 4 + 4, pos);

            FRIEND_RANK_INFO back = new FRIEND_RANK_INFO();
            int read = 0;
            back.ParseByteStream(ref stream, ref read);
            Assert.Equal(900, back.uId);
            Assert.Equal(4, back.courseIndex);
            Assert.Equal(-3, back.score);
            Assert.Equal(250, back.point);
        }

        [Fact]
        public void HiveInviteAnswerIsParsed()
        {
            byte[] stream = new byte[10240];
            int pos = 0;
            CONVERT_DATA.ByteToStream(ref stream, ref pos, 1);
            CONVERT_DATA.UShortToStream(ref stream, ref pos, 0);
            CONVERT_DATA.LongToStream(ref stream, ref pos, 4242L);
            CONVERT_DATA.IntToStream(ref stream, ref pos, 5);

            sGAME_ANS_HIVE_INVITE ans = new sGAME_ANS_HIVE_INVITE(null);
            ans.ParseByteStream(ref stream);

            Assert.Equal(4242L, ans.hubUid);
            Assert.Equal(5, ans.recvHeartCount);
        }
    }
}
