/////////////////////////////////////////////////////////////////
// sGAME_REQ_CLOVER_BOX_SELECT
/////////////////////////////////////////////////////////////////

using System;
using System.Net.Sockets;


using Interface;

namespace NetMessage
{
    /// <summary>
    /// Sends a clover box selection to the game server. The body is the single boxId byte that the
    /// caller sets before calling MakeByteStream.
    /// </summary>
    public class sGAME_REQ_CLOVER_BOX_SELECT : AsyncSocketClass
    {
        /// <summary>
        /// Set by the caller before MakeByteStream; it is the only value sent.
        /// </summary>
        public byte boxId;

        /***********************생성자***********************************/
        public sGAME_REQ_CLOVER_BOX_SELECT(AsyncSocketErrorEventHandler handler)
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

            try
            {
                // boxId is written inside the try, so a failed write is also reported through
                // ErrorOccured. pos then holds the body length passed to Send.
                CONVERT_DATA.ByteToStream(ref stream, ref pos, boxId);
                if (!client.Send((int)eSERVER_TYPE.SERVER_GAME, pos, PROTOCOL.GAME_REQ_CLOVER_BOX_SELECT, stream))
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
            }
            catch (Exception error)
            {
                // Both write and send failures are reported here under this protocol id.
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(PROTOCOL.GAME_REQ_CLOVER_BOX_SELECT, error.ToString(), error);
                base.ErrorOccured(e);
            }
        }

    }
}
