/////////////////////////////////////////////////////////////////
// sGAME_REQ_GUILD_SCOUT
/////////////////////////////////////////////////////////////////

using System;
using System.Net.Sockets;


using Interface;

namespace NetMessage
{
    /// <summary>
    /// Sends a guild scout request whose body is targetuid written as an Int64. The caller must set
    /// targetuid before calling MakeByteStream(CClient).
    /// </summary>
    public class sGAME_REQ_GUILD_SCOUT : AsyncSocketClass, I_MAKE_STREAM
    {
        /// <summary>
        /// Set by the caller; MakeByteStream(CClient) writes its current value each time it runs.
        /// </summary>
        public Int64 targetuid;

        /***********************생성자***********************************/
        public sGAME_REQ_GUILD_SCOUT(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        /****************************************************************/
        /******               Class  Members                **************/
        /****************************************************************/
        public int MakeByteStream(ref byte[] stream)
        {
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
                // Written inside the try, so a failed write is reported through ErrorOccured like
                // a failed send. After the write, pos is the body length.
                CONVERT_DATA.LongToStream(ref stream, ref pos, targetuid);
                // A false result from Send becomes an exception carrying
                // CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR.
                if (!client.Send((int)eSERVER_TYPE.SERVER_GAME, pos, PROTOCOL.GAME_REQ_GUILD_SCOUT, stream))
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
            }
            catch (Exception error)
            {
                // Both write and send errors are reported with this protocol id and never reach
                // the caller.
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(PROTOCOL.GAME_REQ_GUILD_SCOUT, error.ToString(), error);
                base.ErrorOccured(e);
            }
        }
    }
}
