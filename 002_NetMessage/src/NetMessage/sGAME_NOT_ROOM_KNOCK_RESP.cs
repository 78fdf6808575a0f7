/*
 * Parses the room-knock response notice: roomId, channelId and isObserver, read from offset 0.
 */
using System;
using System.Net.Sockets;
using Interface;

namespace NetMessage
{
    public class sGAME_NOT_ROOM_KNOCK_RESP : AsyncSocketClass
    {
        public short roomId;
        public int channelId;
        public bool isObserver;

        public sGAME_NOT_ROOM_KNOCK_RESP(AsyncSocketErrorEventHandler handler)
        {
            base.OnError += handler;
        }
        public void ParseByteStream(ref byte[] stream)
        {
            int pos = 0;

            try
            {
                // Read order is roomId then channelId, the reverse of the order in which
                // sGAME_REQ_ROOM_KNOCK writes them, so neither layout can be copied from the
                // other.
                CONVERT_DATA.StreamToShort(ref stream, ref pos, ref this.roomId);
                CONVERT_DATA.StreamToInt(ref stream, ref pos, ref this.channelId);
                CONVERT_DATA.StreamToBool(ref stream, ref pos, ref this.isObserver);
            }
            catch (Exception ex)
            {
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(23239, ex.ToString(), ex);
                this.ErrorOccured(e);
            }
        }
    }
}
