/////////////////////////////////////////////////////////////////
// sGAME_REQ_SKINS_ROOM_INFO
/////////////////////////////////////////////////////////////////

using System;
using System.Net.Sockets;


using Interface;

namespace NetMessage
{
    /// <summary>
    /// Sends a skins room info request whose body is matchId written as an int. The caller sets
    /// matchId before calling MakeByteStream.
    /// </summary>
    public class sGAME_REQ_SKINS_ROOM_INFO : AsyncSocketClass
    {
        /// <summary>
        /// Must be set before MakeByteStream; it is the only value in the body.
        /// </summary>
        public int matchId;

 
        /***********************생성자***********************************/
        public sGAME_REQ_SKINS_ROOM_INFO(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        
        /****************************************************************/
        /******               Class  Members                **************/
        /****************************************************************/
        public void MakeByteStream(CClient client)
        {
            byte[] stream = new byte[10240];
            int pos = 0;

            Array.Clear(stream, 0, 10240);
            // Written before the try, so an exception from this write reaches the caller instead
            // of ErrorOccured.
            CONVERT_DATA.IntToStream(ref stream, ref pos, matchId);

            try
            {
                // pos, advanced by the matchId write, is the body length handed to Send.
                if (!client.Send((int)eSERVER_TYPE.SERVER_GAME, pos, PROTOCOL.GAME_REQ_SKINS_ROOM_INFO, stream))
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
            }
            catch (Exception error)
            {
                // Send failures are reported under this protocol id and not rethrown.
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(PROTOCOL.GAME_REQ_SKINS_ROOM_INFO, error.ToString(), error);
                base.ErrorOccured(e);
            }
        }

    }
}
