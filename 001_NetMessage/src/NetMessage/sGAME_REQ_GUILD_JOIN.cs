/*
 * Sends a join request whose body is the target guild's unique id as one int.
 */
using System;
using Interface;

namespace NetMessage
{
    /// <summary>
    /// Asks to join a guild; the master approves or refuses.
    /// </summary>
    public class sGAME_REQ_GUILD_JOIN : AsyncSocketClass
    {
        /// <summary>
        /// This is the only field. pos after writing it is the body length handed to Send.
        /// </summary>
        public int guildUniqueId;

        public sGAME_REQ_GUILD_JOIN(AsyncSocketErrorEventHandler handler)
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

                // Send reports failure by returning false. The false is thrown here so that the
                // catch builds the error args with the same message number that was used for
                // sending.
                if (false == client.Send((int)eSERVER_TYPE.SERVER_GAME, pos, 21386, stream))
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
            }
            catch (Exception e)
            {
                AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs(21386, e.ToString(), e);
                ErrorOccured(e0);
            }
        }
    }
}
