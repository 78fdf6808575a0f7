/*
 * Asks for the user's game record with an empty body. The server type and message id are enum
 * casts, and any exception, including a false result from Send, is handed to ErrorOccured with
 * that enum id.
 */
using System;
using Interface;

namespace NetMessage
{
    /// <summary>
    /// Asks for the user's game record. No body.
    /// </summary>
    public class sGAME_REQ_GAME_RECORD : AsyncSocketClass
    {
        public sGAME_REQ_GAME_RECORD(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void MakeByteStream(CClient client)
        {
            // The runtime zero-fills a new array, so no clearing step is needed.
            byte[] stream = new byte[SIZE_DEFINE.MAX_PACKET_SIZE];
            int pos = 0;

            try
            {
                // pos is 0, so no body bytes are sent.
                if (false == client.Send((int)eSERVER_TYPE.SERVER_GAME, pos, (int)eSERVER_GAME_REQ.GAME_REQ_GAME_RECORD, stream))
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
            }
            catch (Exception e)
            {
                AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs((int)eSERVER_GAME_REQ.GAME_REQ_GAME_RECORD, e.ToString(), e);
                ErrorOccured(e0);
            }
        }
    }
}
