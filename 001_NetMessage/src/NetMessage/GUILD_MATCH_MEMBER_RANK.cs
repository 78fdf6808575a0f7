/*
 * Holds one member row of the guild match ranking and copies it to and from a byte stream as a
 * long id, a 32-char login id, a rank and points.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// One member in the guild match member ranking.
    /// </summary>
    public class GUILD_MATCH_MEMBER_RANK
    {
        public long hubUniqueId;
        public char[] loginId;
        public int rank;
        public int point;

        public GUILD_MATCH_MEMBER_RANK()
        {
            // loginId here is 32 chars, not the 23 used by the guild war member types, so the name
            // width on the wire differs between them.
            loginId = new char[32];
            Array.Clear(loginId, 0, 32);
        }

        public void ParseByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.StreamToLong(ref stream, ref pos, ref hubUniqueId);
            CONVERT_DATA.StreamToChar(ref stream, ref pos, ref loginId, 32);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref rank);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref point);
        }

        public void MakeByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.LongToStream(ref stream, ref pos, hubUniqueId);
            CONVERT_DATA.CharToStream(ref stream, ref pos, loginId, 32);
            CONVERT_DATA.IntToStream(ref stream, ref pos, rank);
            CONVERT_DATA.IntToStream(ref stream, ref pos, point);
        }
    }
}
