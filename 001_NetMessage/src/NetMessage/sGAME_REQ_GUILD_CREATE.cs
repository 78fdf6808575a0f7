/*
 * Sends a guild creation request. The name goes out as a fixed-width char field, then the emblem
 * id int, then the language byte, in that order, into one buffer.
 */
using System;
using Interface;

namespace NetMessage
{
    /// <summary>
    /// Founds a guild with a name, emblem and language.
    /// </summary>
    public class sGAME_REQ_GUILD_CREATE : AsyncSocketClass
    {
        /// <summary>
        /// The length is GUILD_NAME + 1. Callers fill it in place, and slots they leave unset keep
        /// the char default of zero.
        /// </summary>
        public char[] guildName = new char[NAME_SIZE.GUILD_NAME + 1];
        public int emblemId;
        public byte languageCode;

        public sGAME_REQ_GUILD_CREATE(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void MakeByteStream(CClient client)
        {
            byte[] stream = new byte[SIZE_DEFINE.MAX_PACKET_SIZE];
            int pos = 0;

            try
            {
                // The count passed is the constant, not guildName.Length. The field width on the
                // wire therefore stays the same even if this public array is replaced by one of
                // another size.
                CONVERT_DATA.CharToStream(ref stream, ref pos, guildName, NAME_SIZE.GUILD_NAME + 1);
                CONVERT_DATA.IntToStream(ref stream, ref pos, emblemId);
                CONVERT_DATA.ByteToStream(ref stream, ref pos, languageCode);

                if (false == client.Send((int)eSERVER_TYPE.SERVER_GAME, pos, 21385, stream))
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
            }
            catch (Exception e)
            {
                AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs(21385, e.ToString(), e);
                ErrorOccured(e0);
            }
        }
    }
}
