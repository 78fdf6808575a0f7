/*
 * Holds a player offered as a friend and writes or reads, in this order: id, a 32-character login
 * name, level, grade and icon. This is the same layout as the start of FRIEND_ADDITIONAL_INFO, up
 * to the icon, without the congratulations and the rank record.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// A player in a friend request or recommendation.
    /// </summary>
    public class FRIEND_INFO
    {
        public long uId;
        public char[] loginId;
        public byte level;
        public byte grade;
        public int iconId;

        public FRIEND_INFO()
        {
            // The 32 is repeated in both stream calls and must change together with them.
            loginId = new char[32];
            Array.Clear(loginId, 0, 32);
        }

        public void ParseByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.StreamToLong(ref stream, ref pos, ref uId);
            CONVERT_DATA.StreamToChar(ref stream, ref pos, ref loginId, 32);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref level);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref grade);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref iconId);
        }

        public void MakeByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.LongToStream(ref stream, ref pos, uId);
            CONVERT_DATA.CharToStream(ref stream, ref pos, loginId, 32);
            CONVERT_DATA.ByteToStream(ref stream, ref pos, level);
            CONVERT_DATA.ByteToStream(ref stream, ref pos, grade);
            CONVERT_DATA.IntToStream(ref stream, ref pos, iconId);
        }
    }
}
