/*
 * Holds a friend's id, total strokes, achievement score and last connection time, written and read
 * in that order; the timestamp comes last and serializes itself.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// Details of a friend: total strokes, achievement score and last connection.
    /// </summary>
    public class FRIEND_DETAIL_INFO
    {
        public long uId;
        public int statSum;
        public int achieveScore;
        public DBTIMESTAMP connectTime;

        public FRIEND_DETAIL_INFO()
        {
            // Created here because both stream methods call into connectTime and would throw on
            // null.
            connectTime = new DBTIMESTAMP();
        }

        public void ParseByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.StreamToLong(ref stream, ref pos, ref uId);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref statSum);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref achieveScore);
            connectTime.ParseByteStream(ref stream, ref pos);
        }

        public void MakeByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.LongToStream(ref stream, ref pos, uId);
            CONVERT_DATA.IntToStream(ref stream, ref pos, statSum);
            CONVERT_DATA.IntToStream(ref stream, ref pos, achieveScore);
            connectTime.MakeByteStream(ref stream, ref pos);
        }
    }
}
