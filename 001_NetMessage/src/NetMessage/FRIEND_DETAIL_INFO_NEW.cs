/*
 * Holds the ball and tee pin ids a friend has equipped, as two integers that both methods handle
 * ball first.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// The ball and tee pin a friend has equipped.
    /// </summary>
    public class FRIEND_DETAIL_INFO_NEW
    {
        public int equipBallId;
        public int equipPinId;

        public FRIEND_DETAIL_INFO_NEW()
        {
        }

        public void ParseByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref equipBallId);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref equipPinId);
        }

        public void MakeByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.IntToStream(ref stream, ref pos, equipBallId);
            CONVERT_DATA.IntToStream(ref stream, ref pos, equipPinId);
        }
    }
}
