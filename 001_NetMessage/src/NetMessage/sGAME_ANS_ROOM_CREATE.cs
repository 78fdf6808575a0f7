/*
 * Decodes the room creation reply: a result byte and an error code, then a ROOM_INFO and a
 * JOIN_INFO that continue reading from the same offset. Both nested objects are created with the
 * message and refilled on every parse. A failure anywhere goes to ErrorOccured with code 22024.
 */
using System;
using Interface;

namespace NetMessage
{
    public class sGAME_ANS_ROOM_CREATE : AsyncSocketClass, I_PARSE_STREAM
    {
        public byte ack;
        public ushort err;

        public ROOM_INFO roomInfo = new ROOM_INFO();

        public JOIN_INFO joinInfo = new JOIN_INFO();

        public sGAME_ANS_ROOM_CREATE (AsyncSocketErrorEventHandler handler)  { this.OnError += handler; }

        public void ParseByteStream(ref byte[] stream)
        {
            int idx = 0;

            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref idx, ref this.ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref idx, ref this.err);

                // roomInfo must be parsed before joinInfo, because joinInfo starts wherever
                // roomInfo leaves idx.
                this.roomInfo.ParseByteStream(ref stream, ref idx);
                this.joinInfo.ParseByteStream(ref stream, ref idx);

            }
            catch (Exception ex)
            {
                AsyncSocketErrorEventArgs ex2 = new AsyncSocketErrorEventArgs(22024, ex.ToString(), ex);
                this.ErrorOccured(ex2);
            }
        } 
    }
}
