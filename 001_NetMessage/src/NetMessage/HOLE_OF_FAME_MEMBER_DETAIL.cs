/*
 * Holds one hall of fame member's guild name as a fixed 13-character buffer, which ParseByteStream
 * and MakeByteStream move as a single block through CONVERT_DATA, passing the same length of 13 in
 * both directions.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// Details of a hall of fame member.
    /// </summary>
    public class HOLE_OF_FAME_MEMBER_DETAIL
    {
        public char[] guildName;

        public HOLE_OF_FAME_MEMBER_DETAIL()
        {
            guildName = new char[13];
            Array.Clear(guildName, 0, 13);
        }

        public void ParseByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.StreamToChar(ref stream, ref pos, ref guildName, 13);
        }

        public void MakeByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.CharToStream(ref stream, ref pos, guildName, 13);
        }
    }
}
