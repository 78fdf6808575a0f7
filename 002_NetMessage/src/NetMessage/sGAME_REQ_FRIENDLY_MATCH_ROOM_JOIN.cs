/////////////////////////////////////////////////////////////////
// sGAME_REQ_FRIENDLY_MATCH_ROOM_JOIN
/////////////////////////////////////////////////////////////////

using System;
using System.Net.Sockets;


using Interface;

namespace NetMessage
{
    /// <summary>
    /// Sends a request to join a friendly match room. The body is roomId written as an Int16.
    /// </summary>
    public class sGAME_REQ_FRIENDLY_MATCH_ROOM_JOIN : AsyncSocketClass
    {
        /// <summary>
        /// Set by the caller before MakeByteStream; it is written with the short writer to match
        /// its Int16 type.
        /// </summary>
        public Int16 roomId;

 
        /***********************생성자***********************************/
        public sGAME_REQ_FRIENDLY_MATCH_ROOM_JOIN(AsyncSocketErrorEventHandler handler)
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
            // Written outside the try, so an exception here is not reported through ErrorOccured
            // but reaches the caller.
            CONVERT_DATA.ShortToStream(ref stream, ref pos, roomId);

            try
            {
                // pos, advanced by the roomId write, is the body length given to Send.
                if (!client.Send((int)eSERVER_TYPE.SERVER_GAME, pos, PROTOCOL.GAME_REQ_FRIENDLY_MATCH_ROOM_JOIN, stream))
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
            }
            catch (Exception error)
            {
                // Send failures are reported under this protocol id.
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(PROTOCOL.GAME_REQ_FRIENDLY_MATCH_ROOM_JOIN, error.ToString(), error);
                base.ErrorOccured(e);
            }
        }
    }
}
