/////////////////////////////////////////////////////////////////
// sGAME_REQ_FRIENDLY_MATCH_LOBBY_LEAVE
/////////////////////////////////////////////////////////////////

using System;
using System.Net.Sockets;


using Interface;

namespace NetMessage
{
    /// <summary>
    /// Sends a request to leave the friendly match lobby, with no body.
    /// </summary>
    public class sGAME_REQ_FRIENDLY_MATCH_LOBBY_LEAVE : AsyncSocketClass
    {
        public sGAME_REQ_FRIENDLY_MATCH_LOBBY_LEAVE(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }


        /****************************************************************/
        /******               Class  Members                **************/
        /****************************************************************/
        public void MakeByteStream(CClient client)
        {
            // No field is written, so pos stays 0 and that zero is the length Send receives.
            byte[] stream = new byte[10240];
            int pos = 0;

            Array.Clear(stream, 0, 10240);

            try
            {
                // A false return from Send is converted to an exception so it follows the same
                // reporting path as other errors.
                if (!client.Send((int)eSERVER_TYPE.SERVER_GAME, pos, PROTOCOL.GAME_REQ_FRIENDLY_MATCH_LOBBY_LEAVE, stream))
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
            }
            catch (Exception error)
            {
                // Failures are reported under this protocol id and not thrown to the caller.
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(PROTOCOL.GAME_REQ_FRIENDLY_MATCH_LOBBY_LEAVE, error.ToString(), error);
                base.ErrorOccured(e);
            }
        }

    }
}
