/*
 * Decodes a room join notification: a JOIN_INFO followed by currentWinningStreak as an int, both
 * read through one offset. The JOIN_INFO is created once and refilled on each parse. A failure
 * goes to ErrorOccured with code 23010.
 */
using System;
using Interface;

namespace NetMessage
{
    public class sGAME_NOT_ROOM_JOIN : AsyncSocketClass, I_PARSE_STREAM 
    {
        public JOIN_INFO joinInfo = new JOIN_INFO();

        public int currentWinningStreak;

        public sGAME_NOT_ROOM_JOIN(AsyncSocketErrorEventHandler handler)
        {
            this.OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int idx = 0;
            try
            {
                joinInfo.ParseByteStream(ref stream, ref idx);
                CONVERT_DATA.StreamToInt(ref stream, ref idx, ref currentWinningStreak);
            }
            catch (Exception ex)
            {
                AsyncSocketErrorEventArgs ex2 = new AsyncSocketErrorEventArgs(23010, ex.ToString(), ex);

                ErrorOccured(ex2);
            }
        }
    }
}
