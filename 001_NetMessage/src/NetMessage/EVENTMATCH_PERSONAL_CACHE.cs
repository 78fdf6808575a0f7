/*
 * Holds the player's own event match rank, score and points as three integers, which
 * ParseByteStream and MakeByteStream read and write in that same order.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// The player's own event match result.
    /// </summary>
    public class EVENTMATCH_PERSONAL_CACHE
    {
        public int rank;
        public int score;
        public int point;

        public EVENTMATCH_PERSONAL_CACHE()
        {
        }

        /// <summary>
        /// The order rank, score, point must match MakeByteStream exactly, since the stream carries
        /// no field markers.
        /// </summary>
        public void ParseByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref rank);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref score);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref point);
        }

        public void MakeByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.IntToStream(ref stream, ref pos, rank);
            CONVERT_DATA.IntToStream(ref stream, ref pos, score);
            CONVERT_DATA.IntToStream(ref stream, ref pos, point);
        }
    }
}
