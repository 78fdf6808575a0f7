/*
 * Holds one guild war ranking row. It moves through a byte stream in the order id, 13-char name,
 * emblem, rank, ladder points and stars gained, the same for parse and make.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// One row of the guild war ranking.
    /// </summary>
    public class GUILDWAR_RANK
    {
        public int guildUniqueId;
        public char[] guildName;
        public int emblemId;
        public int rank;
        public int ladderPoint;
        public int gainStar;

        public GUILDWAR_RANK()
        {
            guildName = new char[13];
            Array.Clear(guildName, 0, 13);
        }

        /// <summary>
        /// Every field after the name is an int. A mismatch in order between this method and
        /// MakeByteStream would not fail but would put values in the wrong fields, for example rank
        /// read into emblemId.
        /// </summary>
        public void ParseByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref guildUniqueId);
            CONVERT_DATA.StreamToChar(ref stream, ref pos, ref guildName, 13);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref emblemId);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref rank);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref ladderPoint);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref gainStar);
        }

        public void MakeByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.IntToStream(ref stream, ref pos, guildUniqueId);
            CONVERT_DATA.CharToStream(ref stream, ref pos, guildName, 13);
            CONVERT_DATA.IntToStream(ref stream, ref pos, emblemId);
            CONVERT_DATA.IntToStream(ref stream, ref pos, rank);
            CONVERT_DATA.IntToStream(ref stream, ref pos, ladderPoint);
            CONVERT_DATA.IntToStream(ref stream, ref pos, gainStar);
        }
    }
}
