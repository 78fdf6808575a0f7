/*
 * Asks to create a guild war fight room. The opponent's long hub unique id and then a ushort
 * tournament index go into a 10240-byte buffer. start_index tracks the write position and becomes
 * the body length.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// Creates the room for a guild war fight against an opponent member.
    /// </summary>
    public class sGAME_REQ_GUILD_WAR_FIGHT_ROOM_CREATE : Interface.AsyncSocketClass
    {
        public long opponentHubUniqueId;
        /// <summary>
        /// This is a ushort, so only 0 to 65535 fit. A wider value has to be narrowed by the caller
        /// before it is assigned.
        /// </summary>
        public ushort Tournament_index;

        public sGAME_REQ_GUILD_WAR_FIGHT_ROOM_CREATE(Interface.AsyncSocketErrorEventHandler handler)
        {
            this.OnError += handler;
        }

        public void MakeByteStream(Interface.CClient client)
        {
            byte[] stream = new byte[10240];
            int start_index = 0;
            Array.Clear(stream, 0, 10240);
            try
            {
                CONVERT_DATA.LongToStream(ref stream, ref start_index, opponentHubUniqueId);
                CONVERT_DATA.UShortToStream(ref stream, ref start_index, Tournament_index);
                // start_index after both writes is the length sent, so adding a field means
                // writing it before this call.
                if (!client.Send(20000, start_index, 21450, stream))
                {
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
                }
            }
            catch (Exception ex)
            {
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(21450, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }
}
