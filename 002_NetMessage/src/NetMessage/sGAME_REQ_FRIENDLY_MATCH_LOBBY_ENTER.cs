/////////////////////////////////////////////////////////////////
// sGAME_REQ_FRIENDLY_MATCH_LOBBY_ENTER
/////////////////////////////////////////////////////////////////

using System;
using System.Net.Sockets;


using Interface;

namespace NetMessage
{
    /// <summary>
    /// Sends a request to enter the friendly match lobby. The request has no fields, so the body is
    /// empty.
    /// </summary>
    public class sGAME_REQ_FRIENDLY_MATCH_LOBBY_ENTER : AsyncSocketClass
    {
        /***********************생성자***********************************/
        public sGAME_REQ_FRIENDLY_MATCH_LOBBY_ENTER(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }


        /****************************************************************/
        /******               Class  Members                **************/
        /****************************************************************/
        public void MakeByteStream(CClient client)
        {
            // pos is never advanced, so the length passed to Send is 0.
            byte[] stream = new byte[10240];
            int pos = 0;

            Array.Clear(stream, 0, 10240);
            
            try
            {
                // Send's boolean result is the only failure signal checked. False becomes an
                // exception carrying CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR.
                if (!client.Send((int)eSERVER_TYPE.SERVER_GAME, pos, PROTOCOL.GAME_REQ_FRIENDLY_MATCH_LOBBY_ENTER, stream))
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
            }
            catch (Exception error)
            {
                // That exception, and any other thrown by Send, is passed to ErrorOccured with
                // this protocol's id.
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(PROTOCOL.GAME_REQ_FRIENDLY_MATCH_LOBBY_ENTER, error.ToString(), error);
                base.ErrorOccured(e);
            }
        }

    }
}
