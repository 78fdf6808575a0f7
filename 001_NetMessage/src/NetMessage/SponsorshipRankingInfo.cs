/*
 * Holds one ranking row and moves it to and from the stream in a single order: long uid, 32-char
 * login id, int rank. Both methods use that order, so a row written by one reads back with the
 * other.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// One row of the sponsorship ranking.
    /// </summary>
    public class SponsorshipRankingInfo
    {
        public long hubUid;
        public char[] loginId;
        public int rank;

        public SponsorshipRankingInfo()
        {
            // The buffer is sized to the 32 chars both stream methods pass; this size and their
            // length argument must match.
            loginId = new char[32];
            Array.Clear(loginId, 0, 32);
        }

        public void ParseByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.StreamToLong(ref stream, ref pos, ref hubUid);
            CONVERT_DATA.StreamToChar(ref stream, ref pos, ref loginId, 32);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref rank);
        }

        public void MakeByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.LongToStream(ref stream, ref pos, hubUid);
            CONVERT_DATA.CharToStream(ref stream, ref pos, loginId, 32);
            CONVERT_DATA.IntToStream(ref stream, ref pos, rank);
        }
    }
}
