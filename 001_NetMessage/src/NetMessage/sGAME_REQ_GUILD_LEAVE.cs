/*
 * Sends a leave request whose body is the guild unique id as one int. It then follows the common
 * failure path: a false from Send is thrown, caught, wrapped with the message number and passed to
 * ErrorOccured.
 */
using System;
using Interface;

namespace NetMessage
{
    /// <summary>
    /// Leaves the player's guild; a player waiting for approval takes the join request back.
    /// </summary>
    public class sGAME_REQ_GUILD_LEAVE : AsyncSocketClass
    {
        /// <summary>
        /// This is sent exactly as set. Nothing here checks it against the player's own guild.
        /// </summary>
        public int guildUniqueId;

        public sGAME_REQ_GUILD_LEAVE(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void MakeByteStream(CClient client)
        {
            byte[] stream = new byte[SIZE_DEFINE.MAX_PACKET_SIZE];
            int pos = 0;

            try
            {
                CONVERT_DATA.IntToStream(ref stream, ref pos, guildUniqueId);

                if (false == client.Send((int)eSERVER_TYPE.SERVER_GAME, pos, 21387, stream))
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
            }
            catch (Exception e)
            {
                AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs(21387, e.ToString(), e);
                ErrorOccured(e0);
            }
        }
    }
}
