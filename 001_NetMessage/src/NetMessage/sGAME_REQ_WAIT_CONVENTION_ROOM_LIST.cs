/*
 * Sends the convention wait room list request with an empty payload: streamLength stays 0 and the
 * cleared 10240-byte buffer goes to client.Send with code 21021. A false return is thrown so that
 * the catch block reports it through ErrorOccured with that code.
 */
using System;
using Interface;

namespace NetMessage
{
    public class sGAME_REQ_WAIT_CONVENTION_ROOM_LIST : AsyncSocketClass
    {
        public sGAME_REQ_WAIT_CONVENTION_ROOM_LIST (AsyncSocketErrorEventHandler handler)  { this.OnError += handler; } 

        public void MakeByteStream(CClient client)
        {
            byte[] stream      = new byte[10240];
            int streamLength = 0;

            Array.Clear(stream, 0, 10240);

            try
            {
                if (!client.Send(20000, streamLength, 21021, stream))
                {
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
                }
            }
            catch (Exception ex)
            {
                AsyncSocketErrorEventArgs ex2 = new AsyncSocketErrorEventArgs(21021, ex.ToString(), ex);
                this.ErrorOccured(ex2);
            }
        } 
    }
}
