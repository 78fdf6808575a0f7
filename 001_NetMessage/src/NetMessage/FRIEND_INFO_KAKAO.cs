/*
 * Holds a platform player offered as a friend, as id, level, grade and icon, written and read in
 * that order. Unlike FRIEND_INFO it has no login name slot, so the level follows the id directly.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// A platform friend in a friend request or recommendation.
    /// </summary>
    public class FRIEND_INFO_KAKAO
    {
        public long uId;
        public byte level;
        public byte grade;
        public int iconId;

        public FRIEND_INFO_KAKAO()
        {
        }

        public void ParseByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.StreamToLong(ref stream, ref pos, ref uId);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref level);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref grade);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref iconId);
        }

        public void MakeByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.LongToStream(ref stream, ref pos, uId);
            CONVERT_DATA.ByteToStream(ref stream, ref pos, level);
            CONVERT_DATA.ByteToStream(ref stream, ref pos, grade);
            CONVERT_DATA.IntToStream(ref stream, ref pos, iconId);
        }
    }
}
