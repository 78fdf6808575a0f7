/*
 * Holds one candidate guild for guild war matching. It moves through a byte stream in a fixed
 * order: id, 13-char name, emblem, rank and ladder points.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// A guild the player's guild can be matched with.
    /// </summary>
    public class GUILDWAR_MATCH_LIST
    {
        public int guildUniqueId;
        public char[] guildName;
        /// <summary>
        /// emblemId is a ushort here and goes through the ushort converters, while the other guild
        /// types carry it as an int. A value copied from them must fit 0 to 65535.
        /// </summary>
        public ushort emblemId;
        public int guildWarRank;
        public int ladderPoint;

        public GUILDWAR_MATCH_LIST()
        {
            guildName = new char[13];
            Array.Clear(guildName, 0, 13);
        }

        public void ParseByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref guildUniqueId);
            CONVERT_DATA.StreamToChar(ref stream, ref pos, ref guildName, 13);
            CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref emblemId);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref guildWarRank);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref ladderPoint);
        }

        public void MakeByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.IntToStream(ref stream, ref pos, guildUniqueId);
            CONVERT_DATA.CharToStream(ref stream, ref pos, guildName, 13);
            CONVERT_DATA.UShortToStream(ref stream, ref pos, emblemId);
            CONVERT_DATA.IntToStream(ref stream, ref pos, guildWarRank);
            CONVERT_DATA.IntToStream(ref stream, ref pos, ladderPoint);
        }
    }
}
