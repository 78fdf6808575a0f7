/*
 * Holds the opposing guild of a guild war and copies it to and from a byte stream. The fields are
 * an id, a 13-char name, the emblem and the stars gained, in the same order both ways.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// The opponent guild of the guild war.
    /// </summary>
    public class GUILDWAR_OPPONENT_INFO
    {
        public int opponentGuildUniqueId;
        public char[] opponentGuildName;
        public int opponentEmblemId;
        public int opponentGainStar;

        /// <summary>
        /// The name buffer is 13 chars to match the count the stream methods use. GUILDINFO keeps
        /// guild names in 30, so the two buffers are not the same length.
        /// </summary>
        public GUILDWAR_OPPONENT_INFO()
        {
            opponentGuildName = new char[13];
            Array.Clear(opponentGuildName, 0, 13);
        }

        public void ParseByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref opponentGuildUniqueId);
            CONVERT_DATA.StreamToChar(ref stream, ref pos, ref opponentGuildName, 13);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref opponentEmblemId);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref opponentGainStar);
        }

        public void MakeByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.IntToStream(ref stream, ref pos, opponentGuildUniqueId);
            CONVERT_DATA.CharToStream(ref stream, ref pos, opponentGuildName, 13);
            CONVERT_DATA.IntToStream(ref stream, ref pos, opponentEmblemId);
            CONVERT_DATA.IntToStream(ref stream, ref pos, opponentGainStar);
        }
    }
}
