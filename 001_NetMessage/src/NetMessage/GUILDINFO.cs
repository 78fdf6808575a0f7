/*
 * Holds one guild's full record and copies it to and from a byte stream. ParseByteStream reads the
 * fields in exactly the order MakeByteStream writes them, and the same position is passed by ref
 * through every CONVERT_DATA call. The constructor sizes the two name buffers at 30 and 32 chars
 * and both history arrays at 7 ints. Those are the counts the stream methods use, so a stream
 * written by one instance parses back into another field for field.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// The full information of a guild.
    /// </summary>
    public class GUILDINFO
    {
        public int guildUniqueId;
        public char[] guildName;
        public char[] guildMasterName;
        public int emblemId;
        public byte languageCode;
        public int fame;
        public int weeklyFame;
        public int CurrentmemberCount;
        public int memberLimit;
        public int leagueGrade;
        public int ladderPoint;
        public int[] rankHistory;
        public int[] missionHistory;

        /// <summary>
        /// Each buffer is sized here to the count the stream methods pass for it. If a caller
        /// replaces a history array with one shorter than 7, the loops below throw
        /// IndexOutOfRangeException at the first missing index.
        /// </summary>
        public GUILDINFO()
        {
            guildName = new char[30];
            Array.Clear(guildName, 0, 30);
            guildMasterName = new char[32];
            Array.Clear(guildMasterName, 0, 32);
            rankHistory = new int[7];
            missionHistory = new int[7];
        }

        /// <summary>
        /// Reads 11 scalar fields and then 14 history ints in a fixed order. Any change here must
        /// be mirrored in MakeByteStream, or every later field shifts.
        /// </summary>
        public void ParseByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref guildUniqueId);
            CONVERT_DATA.StreamToChar(ref stream, ref pos, ref guildName, 30);
            CONVERT_DATA.StreamToChar(ref stream, ref pos, ref guildMasterName, 32);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref emblemId);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref languageCode);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref fame);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref weeklyFame);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref CurrentmemberCount);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref memberLimit);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref leagueGrade);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref ladderPoint);
            // All 7 rankHistory values come before the 7 missionHistory values. The two arrays are
            // not interleaved, and MakeByteStream keeps the same order.
            for (int i = 0; i < 7; i++)
            {
                CONVERT_DATA.StreamToInt(ref stream, ref pos, ref rankHistory[i]);
            }
            for (int i = 0; i < 7; i++)
            {
                CONVERT_DATA.StreamToInt(ref stream, ref pos, ref missionHistory[i]);
            }
        }

        public void MakeByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.IntToStream(ref stream, ref pos, guildUniqueId);
            CONVERT_DATA.CharToStream(ref stream, ref pos, guildName, 30);
            CONVERT_DATA.CharToStream(ref stream, ref pos, guildMasterName, 32);
            CONVERT_DATA.IntToStream(ref stream, ref pos, emblemId);
            CONVERT_DATA.ByteToStream(ref stream, ref pos, languageCode);
            CONVERT_DATA.IntToStream(ref stream, ref pos, fame);
            CONVERT_DATA.IntToStream(ref stream, ref pos, weeklyFame);
            CONVERT_DATA.IntToStream(ref stream, ref pos, CurrentmemberCount);
            CONVERT_DATA.IntToStream(ref stream, ref pos, memberLimit);
            CONVERT_DATA.IntToStream(ref stream, ref pos, leagueGrade);
            CONVERT_DATA.IntToStream(ref stream, ref pos, ladderPoint);
            for (int i = 0; i < 7; i++)
            {
                CONVERT_DATA.IntToStream(ref stream, ref pos, rankHistory[i]);
            }
            for (int i = 0; i < 7; i++)
            {
                CONVERT_DATA.IntToStream(ref stream, ref pos, missionHistory[i]);
            }
        }
    }
}
