/*
 * Carries one guild-list row and moves it to and from a byte stream. It reads and writes the id, a
 * 30-char name and six ints in the same order, with pos passed by ref through each call.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// A guild in the guild list.
    /// </summary>
    public class GUILDLISTINFO
    {
        public int guildUniqueId;
        public char[] guildName;
        public int emblemId;
        public int rank;
        public int rastWeekRank;
        public int weeklyFame;
        public int CurrentmemberCount;
        public int memberLimit;

        /// <summary>
        /// guildName holds 30 chars, the count both stream methods pass for the name.
        /// </summary>
        public GUILDLISTINFO()
        {
            guildName = new char[30];
            Array.Clear(guildName, 0, 30);
        }

        /// <summary>
        /// The order is id, name, emblem, rank, rastWeekRank, weekly fame, member count and member
        /// limit, and MakeByteStream writes the same order. All six values after the name are ints,
        /// so swapping any two of them would not fail but would silently exchange their values.
        /// </summary>
        public void ParseByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref guildUniqueId);
            CONVERT_DATA.StreamToChar(ref stream, ref pos, ref guildName, 30);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref emblemId);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref rank);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref rastWeekRank);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref weeklyFame);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref CurrentmemberCount);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref memberLimit);
        }

        public void MakeByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.IntToStream(ref stream, ref pos, guildUniqueId);
            CONVERT_DATA.CharToStream(ref stream, ref pos, guildName, 30);
            CONVERT_DATA.IntToStream(ref stream, ref pos, emblemId);
            CONVERT_DATA.IntToStream(ref stream, ref pos, rank);
            CONVERT_DATA.IntToStream(ref stream, ref pos, rastWeekRank);
            CONVERT_DATA.IntToStream(ref stream, ref pos, weeklyFame);
            CONVERT_DATA.IntToStream(ref stream, ref pos, CurrentmemberCount);
            CONVERT_DATA.IntToStream(ref stream, ref pos, memberLimit);
        }
    }
}
