/*
 * Asks for the guild war state. Nothing is written, so the body length passed to Send is 0.
 */
using System;
using Interface;

namespace NetMessage
{
    /// <summary>
    /// Asks for the guild war state. No body.
    /// </summary>
    public class sGAME_REQ_GUILD_WAR_STATE : AsyncSocketClass
    {
        public sGAME_REQ_GUILD_WAR_STATE(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void MakeByteStream(CClient client)
        {
            byte[] stream = new byte[SIZE_DEFINE.MAX_PACKET_SIZE];
            int pos = 0;

            try
            {
                // Errors are reported through ErrorOccured rather than thrown, so a caller learns
                // of a failed send only through its OnError handler.
                if (false == client.Send((int)eSERVER_TYPE.SERVER_GAME, pos, 21446, stream))
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
            }
            catch (Exception e)
            {
                AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs(21446, e.ToString(), e);
                ErrorOccured(e0);
            }
        }
    }
}
