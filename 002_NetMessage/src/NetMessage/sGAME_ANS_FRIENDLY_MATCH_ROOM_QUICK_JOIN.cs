/*
 * Parses the friendly-match quick-join reply: ack, err, channelId and roomId, read in that fixed
 * order from offset 0.
 */
using System;
using System.Net.Sockets;
using Interface;

namespace NetMessage
{
    public class sGAME_ANS_FRIENDLY_MATCH_ROOM_QUICK_JOIN : AsyncSocketClass
    {
        public byte ack;
        public ushort err;
        public int channelId;
        public int roomId;

        public sGAME_ANS_FRIENDLY_MATCH_ROOM_QUICK_JOIN(AsyncSocketErrorEventHandler handler)
        {
            base.OnError += handler;
        }
        /// <summary>
        /// The four reads share one pos, so changing the order or type of any field shifts every
        /// field after it.
        /// </summary>
        public void ParseByteStream(ref byte[] stream)
        {
            int pos = 0;

            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref this.ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref this.err);
                CONVERT_DATA.StreamToInt(ref stream, ref pos, ref this.channelId);
                CONVERT_DATA.StreamToInt(ref stream, ref pos, ref this.roomId);
            }
            catch (Exception ex)
            {
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(22524, ex.ToString(), ex);
                this.ErrorOccured(e);
            }
        }
    }
}
