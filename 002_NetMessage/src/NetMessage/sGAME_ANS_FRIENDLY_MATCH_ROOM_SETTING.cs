/*
 * Parses the friendly-match room-setting reply, which holds only ack and err, read from offset 0.
 */
using System;
using System.Net.Sockets;
using Interface;

namespace NetMessage
{
    public class sGAME_ANS_FRIENDLY_MATCH_ROOM_SETTING : AsyncSocketClass
    {
        public byte ack;
        public ushort err;

        public sGAME_ANS_FRIENDLY_MATCH_ROOM_SETTING(AsyncSocketErrorEventHandler handler)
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
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(22521, ex.ToString(), ex);
                this.ErrorOccured(e);
            }
        }
    }
}
