/////////////////////////////////////////////////////////////////
// sGAME_REQ_GAME_HOLE_READY
/////////////////////////////////////////////////////////////////

using System;
using System.Net.Sockets;


using Interface;

namespace NetMessage
{
    /// <summary>
    /// Sends a hole ready request to the game server. The class implements I_MAKE_STREAM, whose
    /// writer fills the body and returns its length; here that length is always 0.
    /// </summary>
    public class sGAME_REQ_GAME_HOLE_READY : AsyncSocketClass, I_MAKE_STREAM
    {
        /***********************생성자***********************************/
        public sGAME_REQ_GAME_HOLE_READY(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        /****************************************************************/
        /******               Class  Members                **************/
        /****************************************************************/
        public int MakeByteStream(ref byte[] stream)
        {
            // This request has no fields, so the writer puts nothing in the buffer and returns 0.
            int pos = 0;

            return pos;
        }

        public void MakeByteStream(CClient client)
        {
            byte[] stream = new byte[10240];
            int pos = 0;

            Array.Clear(stream, 0, 10240);

            try
            {
                // The length returned by the writer becomes the count passed to Send, so adding
                // fields to the writer would change what is sent.
                pos = MakeByteStream(ref stream);
                // A false result from Send is converted into an exception for the catch to report.
                if (!client.Send((int)eSERVER_TYPE.SERVER_GAME, pos, PROTOCOL.GAME_REQ_GAME_HOLE_READY, stream))
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
            }
            catch (Exception error)
            {
                // Errors are reported under this protocol id and not rethrown.
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(PROTOCOL.GAME_REQ_GAME_HOLE_READY, error.ToString(), error);
                base.ErrorOccured(e);
            }
        }
    }
}
