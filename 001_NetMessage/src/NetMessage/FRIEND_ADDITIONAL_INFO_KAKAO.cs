/*
 * Holds one platform friend list entry with the fields of FRIEND_ADDITIONAL_INFO except the login
 * name, so the level byte follows the id directly. Both stream methods handle id, level, grade,
 * icon, congratulations and the nested rank record in that order.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// A platform friend in the friend list, with the congratulations received and the friend's rank record.
    /// </summary>
    public class FRIEND_ADDITIONAL_INFO_KAKAO
    {
        public long uId;
        public byte level;
        public byte grade;
        public int iconId;
        public int recvCongratulate;
        public RANK_INFO rankInfo;

        public FRIEND_ADDITIONAL_INFO_KAKAO()
        {
            // Created up front because both stream methods call into rankInfo.
            rankInfo = new RANK_INFO();
        }

        public void ParseByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.StreamToLong(ref stream, ref pos, ref uId);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref level);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref grade);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref iconId);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref recvCongratulate);
            rankInfo.ParseByteStream(ref stream, ref pos);
        }

        public void MakeByteStream(ref byte[] stream, ref int pos)
        {
            // There is no name slot here, so a reader that expects the named entry's layout would
            // misread everything after the id.
            CONVERT_DATA.LongToStream(ref stream, ref pos, uId);
            CONVERT_DATA.ByteToStream(ref stream, ref pos, level);
            CONVERT_DATA.ByteToStream(ref stream, ref pos, grade);
            CONVERT_DATA.IntToStream(ref stream, ref pos, iconId);
            CONVERT_DATA.IntToStream(ref stream, ref pos, recvCongratulate);
            rankInfo.MakeByteStream(ref stream, ref pos);
        }
    }
}
