/*
 * Decodes the server's reply to a channel move: a result byte, an error code, the channel number,
 * then IP and port, read in that fixed order from the start of the buffer. A failed read is not
 * thrown to the caller; it is passed to ErrorOccured with code 22009.
 */
using System;
using Interface;

namespace NetMessage
{
    public class sGAME_ANS_CHANNEL_MOVE : AsyncSocketClass
    {
        public byte ack;
        public ushort err;
        public byte channelNo;
        public uint IP;
        public ushort port;

        public sGAME_ANS_CHANNEL_MOVE (AsyncSocketErrorEventHandler handler)  { this.OnError += handler; }

        public void ParseByteStream(ref byte[] stream)
        {
            int idx = 0;

            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref idx, ref this.ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref idx, ref this.err);   
                CONVERT_DATA.StreamToByte(ref stream, ref idx, ref this.channelNo);
                // IP is stored exactly as StreamToUInt reads it, as a raw unsigned integer with no
                // conversion to address text here.
                CONVERT_DATA.StreamToUInt(ref stream, ref idx, ref this.IP);
                CONVERT_DATA.StreamToUShort(ref stream, ref idx, ref this.port);
            }
            catch (Exception ex)
            {
                AsyncSocketErrorEventArgs ex2 = new AsyncSocketErrorEventArgs(22009, ex.ToString(), ex);
                this.ErrorOccured(ex2);
            }
        } 
    }
}
