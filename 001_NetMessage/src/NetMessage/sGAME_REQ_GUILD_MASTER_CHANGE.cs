/*
 * Sends a handover that names the guild by its int id and the new master by a long hub unique id.
 * It uses the same two-field layout as the kick-out and approval requests.
 */
using System;
using Interface;

namespace NetMessage
{
    /// <summary>
    /// The guild master hands the guild over to a member.
    /// </summary>
    public class sGAME_REQ_GUILD_MASTER_CHANGE : AsyncSocketClass
    {
        public int guildUniqueId;
        public long hubUniqueId;

        public sGAME_REQ_GUILD_MASTER_CHANGE(AsyncSocketErrorEventHandler handler)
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

                // The message number here must match the one in the catch's error args. Both are
                // literals, so a change has to be made in both places.
                if (false == client.Send((int)eSERVER_TYPE.SERVER_GAME, pos, 21397, stream))
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
            }
            catch (Exception e)
            {
                AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs(21397, e.ToString(), e);
                ErrorOccured(e0);
            }
        }
    }
}
