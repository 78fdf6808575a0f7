/////////////////////////////////////////////////////////////////
// sGAME_REQ_CLOVER_INFO
/////////////////////////////////////////////////////////////////

using System;
using System.Net.Sockets;


using Interface;

namespace NetMessage
{
    /// <summary>
    /// Requests clover status from the game server with an empty body.
    /// </summary>
    public class sGAME_REQ_CLOVER_INFO : AsyncSocketClass
    {

        /***********************생성자***********************************/
        public sGAME_REQ_CLOVER_INFO(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        /****************************************************************/
        /******               Class  Members                **************/
        /****************************************************************/
        public void MakeByteStream(CClient client)
        {
            // The buffer stays untouched because this request has no fields; pos remains 0.
            byte[] stream = new byte[10240];
            int pos = 0;

            Array.Clear(stream, 0, 10240);

            try
            {
                // Send gets the game server type, the zero length and this protocol id. A false
                // result is thrown so the catch below can report it.
                if (!client.Send((int)eSERVER_TYPE.SERVER_GAME, pos, PROTOCOL.GAME_REQ_CLOVER_INFO, stream))
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
            }
            catch (Exception error)
            {
                // The error is reported through base.ErrorOccured and the caller gets no
                // exception.
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(PROTOCOL.GAME_REQ_CLOVER_INFO, error.ToString(), error);
                base.ErrorOccured(e);
            }
        }

    }
}
