/*
 * Sends a request with no body. Nothing is written, pos stays zero, and Send gets length 0 along
 * with the buffer that nothing was written to.
 */
using System;
using Interface;

namespace NetMessage
{
    /// <summary>
    /// Asks for the guild's own guild match rank. No body.
    /// </summary>
    public class sGAME_REQ_GUILD_MATCH_MY_RANK : AsyncSocketClass
    {
        public sGAME_REQ_GUILD_MATCH_MY_RANK(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void MakeByteStream(CClient client)
        {
            byte[] stream = new byte[SIZE_DEFINE.MAX_PACKET_SIZE];
            int pos = 0;

            try
            {
                // Even with no fields, a false return still goes through the exception path and
                // ErrorOccured.
                if (false == client.Send((int)eSERVER_TYPE.SERVER_GAME, pos, 21433, stream))
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
            }
            catch (Exception e)
            {
                AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs(21433, e.ToString(), e);
                ErrorOccured(e0);
            }
        }
    }
}
