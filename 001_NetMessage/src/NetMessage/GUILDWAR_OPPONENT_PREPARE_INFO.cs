/*
 * Carries an opposing guild member before the fight: long id, 23-char login id, level, grade and
 * icon. These are read and written in that order through a position passed by ref.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// A member of the opponent guild before the fight.
    /// </summary>
    public class GUILDWAR_OPPONENT_PREPARE_INFO
    {
        public long hubUniqueid;
        public char[] loginId;
        public byte level;
        public byte grade;
        public int iconId;

        public GUILDWAR_OPPONENT_PREPARE_INFO()
        {
            loginId = new char[23];
            Array.Clear(loginId, 0, 23);
        }

        /// <summary>
        /// These five fields are also the first five of GUILDWAR_OPPONENT_FIGHT_INFO, in the same
        /// order, and that type adds the fight state after them.
        /// </summary>
        public void ParseByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.StreamToLong(ref stream, ref pos, ref hubUniqueid);
            CONVERT_DATA.StreamToChar(ref stream, ref pos, ref loginId, 23);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref level);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref grade);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref iconId);
        }

        public void MakeByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.LongToStream(ref stream, ref pos, hubUniqueid);
            CONVERT_DATA.CharToStream(ref stream, ref pos, loginId, 23);
            CONVERT_DATA.ByteToStream(ref stream, ref pos, level);
            CONVERT_DATA.ByteToStream(ref stream, ref pos, grade);
            CONVERT_DATA.IntToStream(ref stream, ref pos, iconId);
        }
    }
}
