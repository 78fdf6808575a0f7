/////////////////////////////////////////////////////////////////
// sGAME_REQ_CLOVER_BOX_TIME_RESET
/////////////////////////////////////////////////////////////////

using System;
using System.Net.Sockets;


using Interface;

namespace NetMessage
{
    /// <summary>
    /// Sends a clover box timer reset to the game server. The body is the boxId byte set by the
    /// caller.
    /// </summary>
    public class sGAME_REQ_CLOVER_BOX_TIME_RESET : AsyncSocketClass
    {
        /// <summary>
        /// Must be set before MakeByteStream. Its current value is written each time the method
        /// runs.
        /// </summary>
        public byte boxId;

        public sGAME_REQ_CLOVER_BOX_TIME_RESET(AsyncSocketErrorEventHandler handler)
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
                // Writing boxId advances pos, and that pos is the length handed to Send.
                CONVERT_DATA.ByteToStream(ref stream, ref pos, boxId);
                if (!client.Send((int)eSERVER_TYPE.SERVER_GAME, pos, PROTOCOL.GAME_REQ_CLOVER_BOX_TIME_RESET, stream))
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
            }
            catch (Exception error)
            {
                // Failures from writing or sending are reported with this protocol id instead of
                // being thrown.
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(PROTOCOL.GAME_REQ_CLOVER_BOX_TIME_RESET, error.ToString(), error);
                base.ErrorOccured(e);
            }
        }
    }
}
