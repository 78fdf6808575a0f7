/*
 * Sends the room start request, which has no payload. MakeByteStream(ref) returns 0 without
 * writing anything. The CClient overload sends the cleared buffer with length 0 and code 21031,
 * and reports a false Send result through ErrorOccured under the same code.
 */
using System;
using Interface;

namespace NetMessage
{
    public class sGAME_REQ_ROOM_START : AsyncSocketClass, I_MAKE_STREAM
    {        
        public sGAME_REQ_ROOM_START (AsyncSocketErrorEventHandler handler)  { this.OnError += handler; }
        
        public int MakeByteStream(ref byte[] stream)
        {
            return 0;
        } 
   
        public void MakeByteStream(CClient client)
        {
            byte[] stream      = new byte[10240];
            int streamLength = 0;

            Array.Clear(stream, 0, 10240);

            try
            {
                if (!client.Send(20000, streamLength, 21031, stream))
                {
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
                }
            }
            catch (Exception ex)
            {
                AsyncSocketErrorEventArgs ex2 = new AsyncSocketErrorEventArgs(21031, ex.ToString(), ex);
                this.ErrorOccured(ex2);
            }
        } 
    }
}
