/*
 * Asks for a guild's member list by sending the guild's unique id as a single int.
 */
using System;
using Interface;

namespace NetMessage
{
    /// <summary>
    /// Asks for the members of a guild.
    /// </summary>
    public class sGAME_REQ_GUILD_MEMBER_LIST : AsyncSocketClass
    {
        /// <summary>
        /// This is the only body field. Its value goes out unchecked, so the caller must set it
        /// before calling MakeByteStream.
        /// </summary>
        public int guildUniqueId;

        public sGAME_REQ_GUILD_MEMBER_LIST(AsyncSocketErrorEventHandler handler)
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

                // On a false return the catch wraps the thrown exception, and its text, into error
                // args for this message number.
                if (false == client.Send((int)eSERVER_TYPE.SERVER_GAME, pos, 21388, stream))
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
            }
            catch (Exception e)
            {
                AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs(21388, e.ToString(), e);
                ErrorOccured(e0);
            }
        }
    }
}
