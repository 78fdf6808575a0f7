/*
 * Holds one guild league ranking row and moves it through a byte stream. Unlike most guild types
 * here it starts with rank, followed by the 13-char name, emblem, win points, and the win, draw
 * and lose counts.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// One row of the guild league ranking.
    /// </summary>
    public class GUILD_LEAGUE_RANK
    {
        public int rank;
        public char[] guildName;
        public int emblemId;
        public int winPoint;
        public int winCount;
        public int drawCount;
        public int loseCount;

        public GUILD_LEAGUE_RANK()
        {
            guildName = new char[13];
            Array.Clear(guildName, 0, 13);
        }

        /// <summary>
        /// rank comes first on the wire, before the name, whereas GUILDWAR_RANK opens with the
        /// guild id, so the two layouts cannot be read with each other's method.
        /// </summary>
        public void ParseByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref rank);
            CONVERT_DATA.StreamToChar(ref stream, ref pos, ref guildName, 13);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref emblemId);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref winPoint);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref winCount);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref drawCount);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref loseCount);
        }

        public void MakeByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.IntToStream(ref stream, ref pos, rank);
            CONVERT_DATA.CharToStream(ref stream, ref pos, guildName, 13);
            CONVERT_DATA.IntToStream(ref stream, ref pos, emblemId);
            CONVERT_DATA.IntToStream(ref stream, ref pos, winPoint);
            CONVERT_DATA.IntToStream(ref stream, ref pos, winCount);
            CONVERT_DATA.IntToStream(ref stream, ref pos, drawCount);
            CONVERT_DATA.IntToStream(ref stream, ref pos, loseCount);
        }
    }
}
