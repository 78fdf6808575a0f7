/*
 * Holds one ranking row and writes or reads it as a fixed sequence: a 64-bit id, a login name,
 * level, grade, icon, and the event rank, score and points. ParseByteStream and MakeByteStream
 * walk the eight fields in the same order. The login name takes a 23-character slot in both, so
 * every row has the same layout whatever the name's length.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// One row of the event match ranking.
    /// </summary>
    public class EVENTMATCH_RANK
    {
        public long hubUniqueId;
        public char[] loginId;
        public byte level;
        public byte grade;
        public int iconId;
        public int rank;
        public int score;
        public int point;

        public EVENTMATCH_RANK()
        {
            // This 23 is repeated in both stream calls; all three must change together, or every
            // field after the name shifts.
            loginId = new char[23];
            Array.Clear(loginId, 0, 23);
        }

        public void ParseByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.StreamToLong(ref stream, ref pos, ref hubUniqueId);
            CONVERT_DATA.StreamToChar(ref stream, ref pos, ref loginId, 23);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref level);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref grade);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref iconId);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref rank);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref score);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref point);
        }

        /// <summary>
        /// Writes the fields in the order ParseByteStream reads them, starting with the 64-bit id.
        /// </summary>
        public void MakeByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.LongToStream(ref stream, ref pos, hubUniqueId);
            CONVERT_DATA.CharToStream(ref stream, ref pos, loginId, 23);
            CONVERT_DATA.ByteToStream(ref stream, ref pos, level);
            CONVERT_DATA.ByteToStream(ref stream, ref pos, grade);
            CONVERT_DATA.IntToStream(ref stream, ref pos, iconId);
            CONVERT_DATA.IntToStream(ref stream, ref pos, rank);
            CONVERT_DATA.IntToStream(ref stream, ref pos, score);
            CONVERT_DATA.IntToStream(ref stream, ref pos, point);
        }
    }
}
