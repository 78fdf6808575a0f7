/////////////////////////////////////////////////////////////////
// sGAME_REQ_RECOMMEND_GUILD_LIST
/////////////////////////////////////////////////////////////////

using System;
using System.Net.Sockets;


using Interface;

namespace NetMessage
{
    /// <summary>
    /// Requests the recommended guild list from the game server. The I_MAKE_STREAM writer supplies
    /// the body length, which is 0 because the request has no fields.
    /// </summary>
    public class sGAME_REQ_RECOMMEND_GUILD_LIST : AsyncSocketClass, I_MAKE_STREAM
    {
        /***********************생성자***********************************/
        public sGAME_REQ_RECOMMEND_GUILD_LIST(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        /****************************************************************/
        /******               Class  Members                **************/
        /****************************************************************/
        public int MakeByteStream(ref byte[] stream)
        {
            // No fields exist, so nothing is written and a length of 0 is returned.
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
                // The writer's return value sets pos; if fields were added there, Send would pick
                // up the new length automatically.
                pos = MakeByteStream(ref stream);
                // A false result from Send is turned into an exception so it is reported through
                // the same path.
                if (!client.Send((int)eSERVER_TYPE.SERVER_GAME, pos, PROTOCOL.GAME_REQ_RECOMMEND_GUILD_LIST, stream))
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
            }
            catch (Exception error)
            {
                // Reported with this protocol id instead of being thrown to the caller.
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(PROTOCOL.GAME_REQ_RECOMMEND_GUILD_LIST, error.ToString(), error);
                base.ErrorOccured(e);
            }
        }
    }
}
