/*
 * Carries one leaderboard row. Its identity comes first: uid, 32-char login id, level and grade
 * bytes, and icon id. The same five result ints as WORLDRANK_BEFORE_RANK follow. Parse and make
 * walk the fields in one order, so only code that uses that exact order can read the record.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// One row of the world championship leaderboard.
    /// </summary>
    public class WORLDRANK_RANK
    {
        public long uId;
        public char[] loginId;
        public byte level;
        public byte grade;
        public int iconId;
        public int rank;
        public int rankPoint;
        public int playRoundCount;
        public int top1Count;
        public int top3Count;

        public WORLDRANK_RANK()
        {
            // Sized to the 32 chars both stream methods pass, so this size and their length
            // argument must match.
            loginId = new char[32];
            Array.Clear(loginId, 0, 32);
        }

        public void ParseByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.StreamToLong(ref stream, ref pos, ref uId);
            CONVERT_DATA.StreamToChar(ref stream, ref pos, ref loginId, 32);
            // Level and grade each go over the wire as one byte, so only values 0 to 255 can be
            // carried.
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref level);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref grade);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref iconId);
            // From rank onward the fields match WORLDRANK_BEFORE_RANK one for one.
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref rank);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref rankPoint);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref playRoundCount);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref top1Count);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref top3Count);
        }

        public void MakeByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.LongToStream(ref stream, ref pos, uId);
            CONVERT_DATA.CharToStream(ref stream, ref pos, loginId, 32);
            CONVERT_DATA.ByteToStream(ref stream, ref pos, level);
            CONVERT_DATA.ByteToStream(ref stream, ref pos, grade);
            CONVERT_DATA.IntToStream(ref stream, ref pos, iconId);
            CONVERT_DATA.IntToStream(ref stream, ref pos, rank);
            CONVERT_DATA.IntToStream(ref stream, ref pos, rankPoint);
            CONVERT_DATA.IntToStream(ref stream, ref pos, playRoundCount);
            CONVERT_DATA.IntToStream(ref stream, ref pos, top1Count);
            CONVERT_DATA.IntToStream(ref stream, ref pos, top3Count);
        }
    }
}
