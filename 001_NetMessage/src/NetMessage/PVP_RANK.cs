/*
 * Holds a PvP ladder rank and point as two ints, which ParseByteStream and MakeByteStream move
 * through CONVERT_DATA in the same order, rank first.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// A PvP ladder position: rank and ladder point.
    /// </summary>
    public class PVP_RANK
    {
        public int rank;
        public int ladderPoint;

        public PVP_RANK()
        {
        }

        public void ParseByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref rank);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref ladderPoint);
        }

        public void MakeByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.IntToStream(ref stream, ref pos, rank);
            CONVERT_DATA.IntToStream(ref stream, ref pos, ladderPoint);
        }
    }
}
