/*
 * Describes one pairing in a guild league round as two sides, each a name, an emblem and a star
 * count. The left side is serialized before the right, in the same order both ways.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// One match of a guild league round.
    /// </summary>
    public class GUILD_LEAGUE_ROUND_INFO
    {
        public char[] leftGuildName;
        public int leftGuildEmblemId;
        public int leftGuildGainStar;
        public char[] rightGuildName;
        public int rightGuildEmblemId;
        public int rightGuildGainStar;

        /// <summary>
        /// Each side gets its own 13-char buffer, the count the stream methods pass for each name.
        /// </summary>
        public GUILD_LEAGUE_ROUND_INFO()
        {
            leftGuildName = new char[13];
            Array.Clear(leftGuildName, 0, 13);
            rightGuildName = new char[13];
            Array.Clear(rightGuildName, 0, 13);
        }

        public void ParseByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.StreamToChar(ref stream, ref pos, ref leftGuildName, 13);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref leftGuildEmblemId);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref leftGuildGainStar);
            // The right side's three fields follow the left side's complete block rather than
            // alternating field by field.
            CONVERT_DATA.StreamToChar(ref stream, ref pos, ref rightGuildName, 13);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref rightGuildEmblemId);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref rightGuildGainStar);
        }

        public void MakeByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.CharToStream(ref stream, ref pos, leftGuildName, 13);
            CONVERT_DATA.IntToStream(ref stream, ref pos, leftGuildEmblemId);
            CONVERT_DATA.IntToStream(ref stream, ref pos, leftGuildGainStar);
            CONVERT_DATA.CharToStream(ref stream, ref pos, rightGuildName, 13);
            CONVERT_DATA.IntToStream(ref stream, ref pos, rightGuildEmblemId);
            CONVERT_DATA.IntToStream(ref stream, ref pos, rightGuildGainStar);
        }
    }
}
