/*
 * Sends request 21384 to the game server with no body; MakeByteStream can be called as soon as the
 * object exists, and failures are handed to ErrorOccured with that number.
 */
using System;
using Interface;

namespace NetMessage
{
    /// <summary>
    /// Asks for the player's own guild and place in it.
    /// </summary>
    public class sGAME_REQ_MY_GUILD_INFO : AsyncSocketClass
    {


        public sGAME_REQ_MY_GUILD_INFO(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void MakeByteStream(CClient client)
        {
            byte[] stream = new byte[SIZE_DEFINE.MAX_PACKET_SIZE];
            int pos = 0;

            try
            {


                // A false return from Send is turned into an exception so the catch below reports
                // it.
                if (false == client.Send((int)eSERVER_TYPE.SERVER_GAME, pos, 21384, stream))
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
            }
            catch (Exception e)
            {
                AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs(21384, e.ToString(), e);
                ErrorOccured(e0);
            }
        }
    }
}
