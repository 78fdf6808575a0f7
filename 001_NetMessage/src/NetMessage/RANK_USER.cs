/*
 * Holds a ranked user's id, a 23-character login buffer, level, grade and icon id, and moves them
 * through CONVERT_DATA in one fixed order in both directions.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// The public profile of a ranked user.
    /// </summary>
    public class RANK_USER
    {
        public long uId;
        public char[] loginId;
        public byte level;
        public byte grade;
        public int iconId;

        /// <summary>
        /// Allocated at 23 characters, the length both stream methods pass. If the array were made
        /// shorter here, it would no longer match the count that ParseByteStream asks to fill.
        /// </summary>
        public RANK_USER()
        {
            loginId = new char[23];
            Array.Clear(loginId, 0, 23);
        }

        public void ParseByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.StreamToLong(ref stream, ref pos, ref uId);
            CONVERT_DATA.StreamToChar(ref stream, ref pos, ref loginId, 23);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref level);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref grade);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref iconId);
        }

        public void MakeByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.LongToStream(ref stream, ref pos, uId);
            CONVERT_DATA.CharToStream(ref stream, ref pos, loginId, 23);
            CONVERT_DATA.ByteToStream(ref stream, ref pos, level);
            CONVERT_DATA.ByteToStream(ref stream, ref pos, grade);
            CONVERT_DATA.IntToStream(ref stream, ref pos, iconId);
        }
    }
}
