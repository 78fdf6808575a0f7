/*
 * Deletes a guild board message by sending the guild id as an int followed by the message id as a
 * long.
 */
using System;
using Interface;

namespace NetMessage
{
    /// <summary>
    /// Deletes a message from the guild board.
    /// </summary>
    public class sGAME_REQ_GUILD_MESSAGE_DELETE : AsyncSocketClass
    {
        public int guildUniqueId;
        /// <summary>
        /// The message id is a long, so it takes a wider write than the guild id. It must be
        /// written after the guild id to keep the body layout.
        /// </summary>
        public long messageId;

        public sGAME_REQ_GUILD_MESSAGE_DELETE(AsyncSocketErrorEventHandler handler)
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
                CONVERT_DATA.LongToStream(ref stream, ref pos, messageId);

                // Failure here, or in either write, is reported through ErrorOccured and is not
                // thrown to the caller.
                if (false == client.Send((int)eSERVER_TYPE.SERVER_GAME, pos, 21413, stream))
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
            }
            catch (Exception e)
            {
                AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs(21413, e.ToString(), e);
                ErrorOccured(e0);
            }
        }
    }
}
