/*
 * Sends an approval that names the guild by its int id and the applicant by a long hub unique id,
 * written in that order.
 */
using System;
using Interface;

namespace NetMessage
{
    /// <summary>
    /// Approves a user's request to join the guild.
    /// </summary>
    public class sGAME_REQ_GUILD_JOIN_APPROVAL : AsyncSocketClass
    {
        public int guildUniqueId;
        /// <summary>
        /// This id is a long, unlike the int guild id, so it takes a wider write.
        /// </summary>
        public long hubUniqueId;

        public sGAME_REQ_GUILD_JOIN_APPROVAL(AsyncSocketErrorEventHandler handler)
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
                // The write order defines the body layout, so swapping these two lines changes
                // what is sent without any error.
                CONVERT_DATA.LongToStream(ref stream, ref pos, hubUniqueId);

                if (false == client.Send((int)eSERVER_TYPE.SERVER_GAME, pos, 21395, stream))
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
            }
            catch (Exception e)
            {
                AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs(21395, e.ToString(), e);
                ErrorOccured(e0);
            }
        }
    }
}
