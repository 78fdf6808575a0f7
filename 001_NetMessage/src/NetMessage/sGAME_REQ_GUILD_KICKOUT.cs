/*
 * Sends a kick-out that names the guild by its int id and the member to remove by a long hub
 * unique id. The body layout matches the approval and master-change requests; only the message
 * number differs.
 */
using System;
using Interface;

namespace NetMessage
{
    /// <summary>
    /// Removes a member from the guild.
    /// </summary>
    public class sGAME_REQ_GUILD_KICKOUT : AsyncSocketClass
    {
        public int guildUniqueId;
        public long hubUniqueId;

        public sGAME_REQ_GUILD_KICKOUT(AsyncSocketErrorEventHandler handler)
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
                CONVERT_DATA.LongToStream(ref stream, ref pos, hubUniqueId);

                // Any exception from the writes or from Send lands in the catch, so MakeByteStream
                // itself does not throw for them.
                if (false == client.Send((int)eSERVER_TYPE.SERVER_GAME, pos, 21391, stream))
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
            }
            catch (Exception e)
            {
                AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs(21391, e.ToString(), e);
                ErrorOccured(e0);
            }
        }
    }
}
