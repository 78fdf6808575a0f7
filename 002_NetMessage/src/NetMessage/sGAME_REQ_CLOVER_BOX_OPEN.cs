/////////////////////////////////////////////////////////////////
// sGAME_REQ_CLOVER_BOX_OPEN
/////////////////////////////////////////////////////////////////

using System;
using System.Net.Sockets;


using Interface;

namespace NetMessage
{
    /// <summary>
    /// Sends a clover box open request to the game server. The request has no body.
    /// </summary>
    public class sGAME_REQ_CLOVER_BOX_OPEN : AsyncSocketClass
    {
        public sGAME_REQ_CLOVER_BOX_OPEN(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }


        /****************************************************************/
        /******               Class  Members                **************/
        /****************************************************************/
        public void MakeByteStream(CClient client)
        {
            // Nothing is written into this buffer, so pos stays 0 and Send is given a length of
            // zero.
            byte[] stream = new byte[10240];
            int pos = 0;

            Array.Clear(stream, 0, 10240);

            try
            {
                // A false return from Send is turned into an exception, so the catch reports it
                // like any other failure.
                if (!client.Send((int)eSERVER_TYPE.SERVER_GAME, pos, PROTOCOL.GAME_REQ_CLOVER_BOX_OPEN, stream))
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
            }
            catch (Exception error)
            {
                // Send failures are reported with this request's protocol id and do not reach the
                // caller.
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(PROTOCOL.GAME_REQ_CLOVER_BOX_OPEN, error.ToString(), error);
                base.ErrorOccured(e);
            }
        }

    }
}
