/*
 * Serializes one guild member entry: a long id, a login id buffer, three byte fields, four ints
 * and a final byte. Fields are read and written in identical order through a position shared by
 * ref. Unlike the guild war member types, which use a literal 23 for loginId, this length comes
 * from GLOBAL_CONST.MAX_AGENTLOGINID_LENGTH. Changing SIZE_DEFINE.MAX_ID_SIZE therefore changes
 * this record's wire layout.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// One member of a guild's member list.
    /// </summary>
    public class GUILDMEMBERINFO
    {
        public long hubUniqueId;
        public char[] loginId;
        public byte grade;
        public byte guildGrade;
        public byte level;
        public int iconId;
        public int fame;
        public int weeklyFame;
        public int lastWeekRank;
        public byte guildWarJoin;

        /// <summary>
        /// loginId is allocated with the same constant the stream calls pass, so the buffer and the
        /// wire length stay equal when that constant changes.
        /// </summary>
        public GUILDMEMBERINFO()
        {
            loginId = new char[GLOBAL_CONST.MAX_AGENTLOGINID_LENGTH];
            Array.Clear(loginId, 0, loginId.Length);
        }

        /// <summary>
        /// The three bytes grade, guildGrade and level sit between the name and the four ints, and
        /// guildWarJoin comes last after lastWeekRank. Reading any of them with a different width
        /// would shift every field after it.
        /// </summary>
        public void ParseByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.StreamToLong(ref stream, ref pos, ref hubUniqueId);
            CONVERT_DATA.StreamToChar(ref stream, ref pos, ref loginId, GLOBAL_CONST.MAX_AGENTLOGINID_LENGTH);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref grade);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref guildGrade);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref level);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref iconId);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref fame);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref weeklyFame);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref lastWeekRank);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref guildWarJoin);
        }

        public void MakeByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.LongToStream(ref stream, ref pos, hubUniqueId);
            CONVERT_DATA.CharToStream(ref stream, ref pos, loginId, GLOBAL_CONST.MAX_AGENTLOGINID_LENGTH);
            CONVERT_DATA.ByteToStream(ref stream, ref pos, grade);
            CONVERT_DATA.ByteToStream(ref stream, ref pos, guildGrade);
            CONVERT_DATA.ByteToStream(ref stream, ref pos, level);
            CONVERT_DATA.IntToStream(ref stream, ref pos, iconId);
            CONVERT_DATA.IntToStream(ref stream, ref pos, fame);
            CONVERT_DATA.IntToStream(ref stream, ref pos, weeklyFame);
            CONVERT_DATA.IntToStream(ref stream, ref pos, lastWeekRank);
            CONVERT_DATA.ByteToStream(ref stream, ref pos, guildWarJoin);
        }
    }
}
