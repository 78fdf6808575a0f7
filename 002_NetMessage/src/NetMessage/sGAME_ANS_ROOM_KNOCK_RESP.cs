/*
 * Parses the reply to a room-knock response, which holds only ack and err, read from offset 0.
 */
using System;
using System.Net.Sockets;
using Interface;

namespace NetMessage
{
    public class sGAME_ANS_ROOM_KNOCK_RESP : AsyncSocketClass
    {
        public byte ack;
        public ushort err;

        public sGAME_ANS_ROOM_KNOCK_RESP(AsyncSocketErrorEventHandler handler)
        {
            base.OnError += handler;
        }
        public void ParseByteStream(ref byte[] stream)
        {
            int pos = 0;

            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref this.ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref this.err);
            }
            catch (Exception ex)
            {
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(22520, ex.ToString(), ex);
                this.ErrorOccured(e);
            }
        }
    }
}
