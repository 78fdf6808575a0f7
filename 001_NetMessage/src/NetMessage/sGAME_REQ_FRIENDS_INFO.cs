/*
 * Sends a friend list request with no payload. start_index stays 0, so Send receives a zero length
 * and just the packet id.
 */
using System;

namespace NetMessage
{
    public class sGAME_REQ_FRIENDS_INFO : Interface.AsyncSocketClass
    {

        public sGAME_REQ_FRIENDS_INFO(Interface.AsyncSocketErrorEventHandler handler)
        {
            this.OnError += handler;
        }

        public void MakeByteStream(Interface.CClient client)
        {
            byte[] stream = new byte[10240];
            int start_index = 0;
            System.Array.Clear(stream, 0, GLOBAL_CONST.STREAM_LENGTH);
            try
            {
                // A false result from Send becomes an exception, so the catch below reports it
                // through ErrorOccured like any other failure.
                if (!client.Send(GLOBAL_CONST.SENDER_ID, start_index, (int)CONST_PACKITEM.PM_GAME_REQ_FRIENDS_INFO, stream))
                {
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
                }
            }
            catch (Exception ex)
            {
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs((int)CONST_PACKITEM.PM_GAME_REQ_FRIENDS_INFO, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }
}
