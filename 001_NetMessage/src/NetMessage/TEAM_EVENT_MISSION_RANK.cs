/*
 * Holds one team event ranking row and moves it to and from the stream in a single order: long
 * uid, 32-char login id, then rank and point ints. TEAM_EVENT_TEAM_INFO parses ten of these per
 * team back to back, so any change in size shifts every row after it.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// One row of a team event ranking.
    /// </summary>
    public class TEAM_EVENT_MISSION_RANK
    {
        public long hubUniqueid;
        public char[] loginId;
        public int rank;
        public int point;

        public TEAM_EVENT_MISSION_RANK()
        {
            // Sized to the 32 chars the stream methods pass; both must agree.
            loginId = new char[32];
            Array.Clear(loginId, 0, 32);
        }

        public void ParseByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.StreamToLong(ref stream, ref pos, ref hubUniqueid);
            CONVERT_DATA.StreamToChar(ref stream, ref pos, ref loginId, 32);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref rank);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref point);
        }

        public void MakeByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.LongToStream(ref stream, ref pos, hubUniqueid);
            CONVERT_DATA.CharToStream(ref stream, ref pos, loginId, 32);
            CONVERT_DATA.IntToStream(ref stream, ref pos, rank);
            CONVERT_DATA.IntToStream(ref stream, ref pos, point);
        }
    }
}
