/*
 * Stores the outcome of one past guild war and copies it to and from a byte stream. The fields are
 * war id, round, the opponent's 13-char name and emblem, then the stars of both sides.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// The result of one past guild war.
    /// </summary>
    public class GUILDWAR_RECORD
    {
        public int guildWarId;
        public int guildWarRound;
        public char[] opponentGuildName;
        public int opponentEmblemId;
        public int gainStar;
        public int opponentGainStar;

        public GUILDWAR_RECORD()
        {
            opponentGuildName = new char[13];
            Array.Clear(opponentGuildName, 0, 13);
        }

        public void ParseByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref guildWarId);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref guildWarRound);
            CONVERT_DATA.StreamToChar(ref stream, ref pos, ref opponentGuildName, 13);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref opponentEmblemId);
            // This guild's stars come before the opponent's on the wire. Both are ints, so
            // exchanging the two calls would silently flip the sides.
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref gainStar);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref opponentGainStar);
        }

        public void MakeByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.IntToStream(ref stream, ref pos, guildWarId);
            CONVERT_DATA.IntToStream(ref stream, ref pos, guildWarRound);
            CONVERT_DATA.CharToStream(ref stream, ref pos, opponentGuildName, 13);
            CONVERT_DATA.IntToStream(ref stream, ref pos, opponentEmblemId);
            CONVERT_DATA.IntToStream(ref stream, ref pos, gainStar);
            CONVERT_DATA.IntToStream(ref stream, ref pos, opponentGainStar);
        }
    }
}
