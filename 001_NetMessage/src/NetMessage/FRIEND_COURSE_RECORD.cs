/*
 * Holds a friend's holes, strokes and best score on one course, written and read in that order.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// A friend's record on one course: holes played, strokes and best score.
    /// </summary>
    public class FRIEND_COURSE_RECORD
    {
        public int hole;
        public int holePar;
        /// <summary>
        /// A float, unlike the short best score in COURSE_RECORD, and both methods stream it as a
        /// float.
        /// </summary>
        public float bestScore;

        public FRIEND_COURSE_RECORD()
        {
        }

        public void ParseByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref hole);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref holePar);
            CONVERT_DATA.StreamToFloat(ref stream, ref pos, ref bestScore);
        }

        public void MakeByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.IntToStream(ref stream, ref pos, hole);
            CONVERT_DATA.IntToStream(ref stream, ref pos, holePar);
            CONVERT_DATA.FloatToStream(ref stream, ref pos, bestScore);
        }
    }
}
