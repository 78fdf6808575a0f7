/*
 * Looks up a guild by name. The body is only the guildName array, written as a fixed count of
 * GUILD_NAME + 1 chars, so the body length depends on that constant and not on how long the name
 * is.
 */
using System;
using Interface;

namespace NetMessage
{
    /// <summary>
    /// Asks for a guild by name.
    /// </summary>
    public class sGAME_REQ_GUILD_INFO : AsyncSocketClass
    {
        /// <summary>
        /// Callers write the name into this array in place. Slots past the name keep the char
        /// default of zero.
        /// </summary>
        public char[] guildName = new char[NAME_SIZE.GUILD_NAME + 1];

        public sGAME_REQ_GUILD_INFO(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void MakeByteStream(CClient client)
        {
            byte[] stream = new byte[SIZE_DEFINE.MAX_PACKET_SIZE];
            int pos = 0;

            try
            {
                CONVERT_DATA.CharToStream(ref stream, ref pos, guildName, NAME_SIZE.GUILD_NAME + 1);

                if (false == client.Send((int)eSERVER_TYPE.SERVER_GAME, pos, 21390, stream))
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
            }
            catch (Exception e)
            {
                AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs(21390, e.ToString(), e);
                ErrorOccured(e0);
            }
        }
    }
}
