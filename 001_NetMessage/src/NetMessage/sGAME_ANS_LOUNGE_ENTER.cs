/*
 * Decodes the lounge entry reply: a result byte, an error code, then the lounge number as one
 * byte, read in sequence from offset 0. Exceptions from CONVERT_DATA are caught and reported
 * through ErrorOccured with code 22012, so the caller never sees them thrown.
 */
using System;
using Interface;

namespace NetMessage
{
    public class sGAME_ANS_LOUNGE_ENTER : AsyncSocketClass, I_PARSE_STREAM
    {
        public byte ack;
        public ushort err;
        public byte loungeNo;

        public sGAME_ANS_LOUNGE_ENTER (AsyncSocketErrorEventHandler handler)  { this.OnError += handler; }

        public void ParseByteStream(ref byte[] stream)
        {
            int idx = 0;

            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref idx, ref this.ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref idx, ref this.err);

                CONVERT_DATA.StreamToByte(ref stream, ref idx, ref this.loungeNo);
            }
            catch (Exception ex)
            {
                AsyncSocketErrorEventArgs ex2 = new AsyncSocketErrorEventArgs(22012, ex.ToString(), ex);
                this.ErrorOccured(ex2);
            }
        } 
    }
}
