/*
 * Reads the answer to creating a guild war fight room: ack and err, then a ROOM_INFO and a
 * JOIN_INFO. Each parses itself from the shared start_index, so the second starts where the first
 * ended. Exceptions from any reader become code 22465 and go to ErrorOccured.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// The created fight room and the player's place in it.
    /// </summary>
    public class sGAME_ANS_GUILD_WAR_FIGHT_ROOM_CREATE : Interface.AsyncSocketClass
    {
        public byte ack;
        public ushort err;
        public ROOM_INFO roomInfo;
        public JOIN_INFO joinInfo;

        public sGAME_ANS_GUILD_WAR_FIGHT_ROOM_CREATE(Interface.AsyncSocketErrorEventHandler handler)
        {
            // Both parts are created here because ParseByteStream fills them in place and never
            // replaces them.
            roomInfo = new ROOM_INFO();
            joinInfo = new JOIN_INFO();
            this.OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int start_index = 0;
            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref start_index, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref start_index, ref err);
                roomInfo.ParseByteStream(ref stream, ref start_index);
                joinInfo.ParseByteStream(ref stream, ref start_index);
            }
            catch (Exception ex)
            {
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(22465, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }
}
