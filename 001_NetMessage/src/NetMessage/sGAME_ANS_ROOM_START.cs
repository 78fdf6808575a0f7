/*
 * Decodes the room start reply, a result byte followed by an error code, from offset 0. The class
 * implements I_PARSE_STREAM, and any read failure is handed to ErrorOccured with code 22034
 * instead of being thrown.
 */
using System;
using Interface;

namespace NetMessage
{
    public class sGAME_ANS_ROOM_START : AsyncSocketClass, I_PARSE_STREAM
    {
        public byte ack;
        public ushort err;

        public sGAME_ANS_ROOM_START (AsyncSocketErrorEventHandler handler)  { this.OnError += handler; }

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
                AsyncSocketErrorEventArgs ex2 = new AsyncSocketErrorEventArgs(22034, ex.ToString(), ex);
                this.ErrorOccured(ex2);
            }
        } 
    }
}
