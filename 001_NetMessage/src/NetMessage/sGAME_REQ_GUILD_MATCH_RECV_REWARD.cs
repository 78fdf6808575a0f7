/*
 * Claims the guild match reward with an empty body. Send receives pos 0 and a buffer that nothing
 * was written to.
 */
using System;
using Interface;

namespace NetMessage
{
    /// <summary>
    /// Claims the guild match reward. No body.
    /// </summary>
    public class sGAME_REQ_GUILD_MATCH_RECV_REWARD : AsyncSocketClass
    {
        public sGAME_REQ_GUILD_MATCH_RECV_REWARD(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void MakeByteStream(CClient client)
        {
            byte[] stream = new byte[SIZE_DEFINE.MAX_PACKET_SIZE];
            int pos = 0;

            try
            {
                // A false return is turned into an exception so that the catch reports it through
                // ErrorOccured, tagged with the same message number.
                if (false == client.Send((int)eSERVER_TYPE.SERVER_GAME, pos, 21437, stream))
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
            }
            catch (Exception e)
            {
                AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs(21437, e.ToString(), e);
                ErrorOccured(e0);
            }
        }
    }
}
