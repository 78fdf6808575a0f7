/*
 * Decodes the daily event purchase reply: a result byte, an error code, then remainStar as a
 * signed int, read in that order from the buffer's start. A failed read is passed to ErrorOccured
 * with code 22338, and fields read before the failure keep their new values.
 */
using System;
using Interface;

namespace NetMessage
{
    public class sGAME_ANS_DAILY_EVENT_BUY : AsyncSocketClass
    {
        public byte ack;
        public ushort err;
        public int remainStar;

        public sGAME_ANS_DAILY_EVENT_BUY (AsyncSocketErrorEventHandler handler)  { this.OnError += handler; }

        public void ParseByteStream(ref byte[] stream)
        {
            int idx = 0;

            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref idx, ref this.ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref idx, ref this.err);
                CONVERT_DATA.StreamToInt(ref stream, ref idx, ref this.remainStar);
            }
            catch (Exception ex)
            {
                AsyncSocketErrorEventArgs ex2 = new AsyncSocketErrorEventArgs(22338, ex.ToString(), ex);
                this.ErrorOccured(ex2);
            }
        }
    }
}
