/*
 * Sends request 21374 with no body to the game server; the class has no fields to fill before
 * calling MakeByteStream.
 */
using System;
using Interface;

namespace NetMessage
{
    /// <summary>
    /// Reports a detected memory hack to the game server. No body.
    /// </summary>
    public class sGAME_REQ_LOG_HACKING : AsyncSocketClass
    {
        public sGAME_REQ_LOG_HACKING(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void MakeByteStream(CClient client)
        {
            byte[] stream = new byte[SIZE_DEFINE.MAX_PACKET_SIZE];
            int pos = 0;

            try
            {
                // With pos left at 0, only the request number goes to Send; a false return is
                // turned into an exception so the single catch handles it.
                if (false == client.Send((int)eSERVER_TYPE.SERVER_GAME, pos, 21374, stream))
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
            }
            catch (Exception e)
            {
                AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs(21374, e.ToString(), e);
                ErrorOccured(e0);
            }
        }
    }
}
