/*
 * Decodes the room invite reply, which holds only a result byte and an error code read from the
 * start of the buffer. A failed read is reported through ErrorOccured with code 22028 rather than
 * thrown.
 */
using System;
using Interface;

namespace NetMessage
{
    public class sGAME_ANS_ROOM_INVITE : AsyncSocketClass
    {
        public byte ack;
        public ushort err;

        public sGAME_ANS_ROOM_INVITE (AsyncSocketErrorEventHandler handler)  { this.OnError += handler; }

        public void ParseByteStream(ref byte[] stream)
        {
            int idx = 0;

            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref idx, ref this.ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref idx, ref this.err);
            }
            catch (Exception ex)
            {
                AsyncSocketErrorEventArgs ex2 = new AsyncSocketErrorEventArgs(22028, ex.ToString(), ex);
                this.ErrorOccured(ex2);
            }
        } 
    }
}
