/*
 * Holds last week's championship result as five ints with no header: rank, rank point, round
 * count, top-1 count and top-3 count. Both methods use that order. The same five fields, in the
 * same order, close each WORLDRANK_RANK row.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// The player's own world championship result of last week.
    /// </summary>
    public class WORLDRANK_BEFORE_RANK
    {
        public int rank;
        public int rankPoint;
        public int playRoundCount;
        public int top1Count;
        public int top3Count;

        public WORLDRANK_BEFORE_RANK()
        {
        }

        /// <summary>
        /// The record carries no length or field tags, so a reader depends on exactly these five
        /// ints in this order.
        /// </summary>
        public void ParseByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref rank);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref rankPoint);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref playRoundCount);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref top1Count);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref top3Count);
        }

        public void MakeByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.IntToStream(ref stream, ref pos, rank);
            CONVERT_DATA.IntToStream(ref stream, ref pos, rankPoint);
            CONVERT_DATA.IntToStream(ref stream, ref pos, playRoundCount);
            CONVERT_DATA.IntToStream(ref stream, ref pos, top1Count);
            CONVERT_DATA.IntToStream(ref stream, ref pos, top3Count);
        }
    }
}
