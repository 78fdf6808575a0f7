/*
 * Builds and sends the room join request, whose payload is roomIndex written as a signed short.
 * MakeByteStream(ref) returns the offset after writing it. The CClient overload sends that many
 * bytes from a fresh 10240-byte buffer with code 21023. Encoding errors and a false Send result
 * are reported through ErrorOccured under that code.
 */
using System;
using Interface;

namespace NetMessage
{
    public class sGAME_REQ_ROOM_JOIN : AsyncSocketClass, I_MAKE_STREAM
    {
        public short roomIndex;
        
        public sGAME_REQ_ROOM_JOIN (AsyncSocketErrorEventHandler handler)  { this.OnError += handler; }
        
        public int MakeByteStream(ref byte[] stream)
        {
            int idx = 0;

            try
            {
                CONVERT_DATA.ShortToStream(ref stream, ref idx, this.roomIndex);
            }
            catch (Exception ex)
            {
                AsyncSocketErrorEventArgs ex2 = new AsyncSocketErrorEventArgs(21023, ex.ToString(), ex);
                this.ErrorOccured(ex2);
            }
            
            // After a caught error, idx still holds the offset reached before the failure, and
            // that value is returned as the length.
            return idx;

        } 
   
        public void MakeByteStream(CClient client)
        {
            byte[] stream      = new byte[10240];
            int streamLength = 0;

            Array.Clear(stream, 0, 10240);

            try
            {
                streamLength = this.MakeByteStream(ref stream);

                if (!client.Send(20000, streamLength, 21023, stream))
                {
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
                }
            }
            catch (Exception ex)
            {
                AsyncSocketErrorEventArgs ex2 = new AsyncSocketErrorEventArgs(21023, ex.ToString(), ex);
                this.ErrorOccured(ex2);
            }
        } 
    }
}
