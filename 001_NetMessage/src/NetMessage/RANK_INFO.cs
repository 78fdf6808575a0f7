/*
 * Carries one friend-ranking course record as two bytes and two ints, which both methods handle in
 * the same order.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// A course record in the friend ranking; courseIndex 255 means no record.
    /// </summary>
    public class RANK_INFO
    {
        public byte courseIndex;
        public byte teePos;
        public int score;
        public int point;

        public RANK_INFO()
        {
        }

        /// <summary>
        /// Virtual, as is MakeByteStream, so a subclass can extend the record. An override that
        /// calls this base method first keeps these four fields at the start of its layout, with
        /// both directions still matching.
        /// </summary>
        public virtual void ParseByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref courseIndex);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref teePos);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref score);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref point);
        }

        public virtual void MakeByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.ByteToStream(ref stream, ref pos, courseIndex);
            CONVERT_DATA.ByteToStream(ref stream, ref pos, teePos);
            CONVERT_DATA.IntToStream(ref stream, ref pos, score);
            CONVERT_DATA.IntToStream(ref stream, ref pos, point);
        }
    }
}
