/*
 * Holds one guild row of the guild match ranking and moves it through a byte stream as id, 30-char
 * name, rank and points, in the same order both ways.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// One guild in the guild match ranking.
    /// </summary>
    public class GUILD_MATCH_RANK
    {
        public int guildUniqueId;
        public char[] guildName;
        public int rank;
        public int point;

        public GUILD_MATCH_RANK()
        {
            // The name is 30 chars, the same width GUILDINFO and GUILDLISTINFO use for guildName,
            // unlike the 13 of the guild war types.
            guildName = new char[30];
            Array.Clear(guildName, 0, 30);
        }

        public void ParseByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref guildUniqueId);
            CONVERT_DATA.StreamToChar(ref stream, ref pos, ref guildName, 30);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref rank);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref point);
        }

        public void MakeByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.IntToStream(ref stream, ref pos, guildUniqueId);
            CONVERT_DATA.CharToStream(ref stream, ref pos, guildName, 30);
            CONVERT_DATA.IntToStream(ref stream, ref pos, rank);
            CONVERT_DATA.IntToStream(ref stream, ref pos, point);
        }
    }
}
