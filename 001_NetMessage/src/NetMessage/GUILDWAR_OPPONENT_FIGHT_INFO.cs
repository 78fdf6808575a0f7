/*
 * Serializes an opposing guild member's state during a guild war fight. It opens with the same
 * five fields in the same order as GUILDWAR_OPPONENT_PREPARE_INFO: id, 23-char login id, level,
 * grade and icon. It then adds tournament id, randState, matchState, score and point, with parse
 * and make using one order.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// A member of the opponent guild during the fight.
    /// </summary>
    public class GUILDWAR_OPPONENT_FIGHT_INFO
    {
        public long hubUniqueid;
        public char[] loginId;
        public byte level;
        public byte grade;
        public int iconId;
        public int tournamentId;
        public byte randState;
        public int matchState;
        public int score;
        public int point;

        public GUILDWAR_OPPONENT_FIGHT_INFO()
        {
            loginId = new char[23];
            Array.Clear(loginId, 0, 23);
        }

        /// <summary>
        /// Compared with GUILDWAR_MY_MEMBER_INFO, this layout adds level before grade and an int
        /// matchState after randState, so a stream of one cannot be parsed as the other.
        /// </summary>
        public void ParseByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.StreamToLong(ref stream, ref pos, ref hubUniqueid);
            CONVERT_DATA.StreamToChar(ref stream, ref pos, ref loginId, 23);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref level);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref grade);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref iconId);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref tournamentId);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref randState);
            // matchState is read as an int, not as a byte like randState just before it.
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref matchState);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref score);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref point);
        }

        public void MakeByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.LongToStream(ref stream, ref pos, hubUniqueid);
            CONVERT_DATA.CharToStream(ref stream, ref pos, loginId, 23);
            CONVERT_DATA.ByteToStream(ref stream, ref pos, level);
            CONVERT_DATA.ByteToStream(ref stream, ref pos, grade);
            CONVERT_DATA.IntToStream(ref stream, ref pos, iconId);
            CONVERT_DATA.IntToStream(ref stream, ref pos, tournamentId);
            CONVERT_DATA.ByteToStream(ref stream, ref pos, randState);
            CONVERT_DATA.IntToStream(ref stream, ref pos, matchState);
            CONVERT_DATA.IntToStream(ref stream, ref pos, score);
            CONVERT_DATA.IntToStream(ref stream, ref pos, point);
        }
    }
}
