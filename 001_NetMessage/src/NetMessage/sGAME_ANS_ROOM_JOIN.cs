/*
 * Decodes the room join reply, laid out like the room creation reply: a result byte, an error
 * code, a ROOM_INFO and then a JOIN_INFO, all sharing one advancing offset. The nested objects are
 * allocated once with the message. A failure is reported through ErrorOccured with code 22025.
 */
using System;
using Interface;

namespace NetMessage
{
    public class sGAME_ANS_ROOM_JOIN : AsyncSocketClass, I_PARSE_STREAM
    {
        public byte ack;
        public ushort err;

        public ROOM_INFO roomInfo = new ROOM_INFO();

        public JOIN_INFO joinInfo = new JOIN_INFO();

        public sGAME_ANS_ROOM_JOIN (AsyncSocketErrorEventHandler handler)  { this.OnError += handler; }

        public void ParseByteStream(ref byte[] stream)
        {
            int idx = 0;

            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref idx, ref this.ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref idx, ref this.err);

                this.roomInfo.ParseByteStream(ref stream, ref idx);
                this.joinInfo.ParseByteStream(ref stream, ref idx);

            }
            catch (Exception ex)
            {
                AsyncSocketErrorEventArgs ex2 = new AsyncSocketErrorEventArgs(22025, ex.ToString(), ex);
                this.ErrorOccured(ex2);
            }
        } 
    }
}
