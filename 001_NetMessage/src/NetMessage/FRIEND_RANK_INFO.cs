using System;

namespace NetMessage
{
    /// <summary>
    /// A friend's course record in the weekly ranking: the friend's id, then the record.
    /// </summary>
    public class FRIEND_RANK_INFO : RANK_INFO
    {
        public long uId;

        public FRIEND_RANK_INFO()
        {
        }

        public override void ParseByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.StreamToLong(ref stream, ref pos, ref uId);
            base.ParseByteStream(ref stream, ref pos);
        }

        public override void MakeByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.LongToStream(ref stream, ref pos, uId);
            base.MakeByteStream(ref stream, ref pos);
        }
    }
}
