/*
 * Holds one round's result as five ints with no header: round id, try count, rank, score and rank
 * point. They are parsed and written in that same order at the caller's position.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// The player's result in one world championship round.
    /// </summary>
    public class WORLDRANK_ROUND
    {
        public int worldRankRoundId;
        public int tryCount;
        public int rank;
        public int score;
        public int rankPoint;

        public WORLDRANK_ROUND()
        {
        }

        /// <summary>
        /// Leaves pos five ints further on, so the caller can read the next round or field straight
        /// after this one.
        /// </summary>
        public void ParseByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref worldRankRoundId);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref tryCount);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref rank);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref score);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref rankPoint);
        }

        public void MakeByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.IntToStream(ref stream, ref pos, worldRankRoundId);
            CONVERT_DATA.IntToStream(ref stream, ref pos, tryCount);
            CONVERT_DATA.IntToStream(ref stream, ref pos, rank);
            CONVERT_DATA.IntToStream(ref stream, ref pos, score);
            CONVERT_DATA.IntToStream(ref stream, ref pos, rankPoint);
        }
    }
}
