/////////////////////////////////////////////////////////////////
// sGAME_REQ_SKINS_MATCH_INFO
/////////////////////////////////////////////////////////////////

using System;
using System.Net.Sockets;


using Interface;

namespace NetMessage
{
    /// <summary>
    /// Requests skins match info from the game server with an empty body.
    /// </summary>
    public class sGAME_REQ_SKINS_MATCH_INFO : AsyncSocketClass
    {
        /***********************생성자**********************************/
        public sGAME_REQ_SKINS_MATCH_INFO(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        /****************************************************************/
        /******               Class  Members                **************/
        /****************************************************************/
        public void MakeByteStream(CClient client)
        {
            byte[] stream = new byte[10240];
            // pos is never advanced here, so Send receives a length of 0.
            int pos=0;
            Array.Clear(stream, 0, 10240);
            
            try
            {
                // The game server type and this protocol id route the request. A false return is
                // turned into an exception carrying CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR.
                if (!client.Send((int)eSERVER_TYPE.SERVER_GAME, pos, PROTOCOL.GAME_REQ_SKINS_MATCH_INFO, stream))
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
            }
            catch (Exception error)
            {
                // Any send failure is reported through base.ErrorOccured with this protocol id.
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(PROTOCOL.GAME_REQ_SKINS_MATCH_INFO,error.ToString(), error);
                base.ErrorOccured(e);
            }
        }
    }
}
