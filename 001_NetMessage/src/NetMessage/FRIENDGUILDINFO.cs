/*
 * Holds a friend's guild name, emblem, language code, rank, fame and member count, written and
 * read in that order. The name takes a 30-character slot on both sides, so each record has the
 * same layout whatever the name's length.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// The guild of a friend.
    /// </summary>
    public class FRIENDGUILDINFO
    {
        public char[] guildName;
        public int emblemId;
        public byte languageCode;
        public int guildRank;
        public int fame;
        public int CurrentmemberCount;

        public FRIENDGUILDINFO()
        {
            // The 30 must match the counts passed in ParseByteStream and MakeByteStream.
            guildName = new char[30];
            Array.Clear(guildName, 0, 30);
        }

        public void ParseByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.StreamToChar(ref stream, ref pos, ref guildName, 30);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref emblemId);
            // A single byte between two integers; reading it at any other width would misplace
            // every later field.
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref languageCode);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref guildRank);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref fame);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref CurrentmemberCount);
        }

        public void MakeByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.CharToStream(ref stream, ref pos, guildName, 30);
            CONVERT_DATA.IntToStream(ref stream, ref pos, emblemId);
            CONVERT_DATA.ByteToStream(ref stream, ref pos, languageCode);
            CONVERT_DATA.IntToStream(ref stream, ref pos, guildRank);
            CONVERT_DATA.IntToStream(ref stream, ref pos, fame);
            CONVERT_DATA.IntToStream(ref stream, ref pos, CurrentmemberCount);
        }
    }
}
