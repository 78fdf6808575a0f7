/*
 * Sends the connecting friends list request, which has no payload: streamLength stays 0 and the
 * cleared buffer goes to client.Send with code 21330. A false return from Send is thrown, then
 * caught and reported through ErrorOccured under the same code.
 */
using System;
using Interface;

namespace NetMessage
{
    public class sGAME_REQ_CONNECTING_FRIENDS_LIST : AsyncSocketClass
    {
        public sGAME_REQ_CONNECTING_FRIENDS_LIST (AsyncSocketErrorEventHandler handler)  { this.OnError += handler; } 

        public void MakeByteStream(CClient client)
        {
            byte[] stream      = new byte[10240];
            int streamLength = 0;

            Array.Clear(stream, 0, 10240);

            try
            {
                if (!client.Send(20000, streamLength, 21330, stream))
                {
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
                }
            }
            catch (Exception ex)
            {
                AsyncSocketErrorEventArgs ex2 = new AsyncSocketErrorEventArgs(21330, ex.ToString(), ex);
                this.ErrorOccured(ex2);
            }
        } 
    }
}
