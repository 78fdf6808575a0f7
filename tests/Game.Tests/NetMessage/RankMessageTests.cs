/*
 * Builds a PvP ranking answer byte by byte with CONVERT_DATA and the rows' own writers, then
 * checks the parse: the player's own rank, the count and the filled rows.
 */
using NetMessage;
using Xunit;

namespace Game.Tests.NetMessageTests
{
    public class RankMessageTests
    {
        [Fact]
        public void PvpRankingListIsParsedWithItsCount()
        {
            byte[] stream = new byte[10240];
            int pos = 0;
            // Ack 1 and a zero ushort open the answer, before the player's own rank 7 with 1500
            // points.
            CONVERT_DATA.ByteToStream(ref stream, ref pos, 1);
            CONVERT_DATA.UShortToStream(ref stream, ref pos, 0);
            PVP_RANK mine = new PVP_RANK { rank = 7, ladderPoint = 1500 };
            mine.MakeByteStream(ref stream, ref pos);
            CONVERT_DATA.IntToStream(ref stream, ref pos, 2);
            // Fifty rows follow the count of 2, and only the first two are filled; the last assert
            // shows that row 2 parses as zeros.
            for (int i = 0; i < 50; i++)
            {
                PVP_RANK_INFO row = new PVP_RANK_INFO();
                if (i < 2)
                {
                    row.uId = 100 + i;
                    row.pvpRankData.rank = i + 1;
                    row.pvpRankData.ladderPoint = 2000 - i;
                    row.rankUserData.uId = 100 + i;
                    "pro".ToCharArray().CopyTo(row.rankUserData.loginId, 0);
                }
                row.MakeByteStream(ref stream, ref pos);
            }

            sGAME_ANS_PVP_RANKING ans = new sGAME_ANS_PVP_RANKING(null);
            ans.ParseByteStream(ref stream);

            Assert.Equal(1, ans.ack);
            Assert.Equal(7, ans.myPvpRankData.rank);
            Assert.Equal(1500, ans.myPvpRankData.ladderPoint);
            Assert.Equal(2, ans.rankCount);
            Assert.Equal(101, ans.pvpRankInfo[1].rankUserData.uId);
            Assert.Equal(1999, ans.pvpRankInfo[1].pvpRankData.ladderPoint);
            // The login id is a fixed char array padded with '\0', trimmed before comparing.
            Assert.Equal("pro", new string(ans.pvpRankInfo[0].rankUserData.loginId).TrimEnd('\0'));
            Assert.Equal(0, ans.pvpRankInfo[2].uId);
        }
    }
}
