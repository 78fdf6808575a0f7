/*
 * Reads the answer to leaving a room, which holds only the ack byte and the err ushort. A failure
 * while reading is wrapped with code 22029 and given to ErrorOccured instead of propagating.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// Confirms that the player left the room.
    /// </summary>
    public class sGAME_ANS_ROOM_LEAVE : Interface.AsyncSocketClass
    {
        public byte ack;
        public ushort err;

        public sGAME_ANS_ROOM_LEAVE(Interface.AsyncSocketErrorEventHandler handler)
        {
            this.OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            // start_index begins at 0, so the stream must hold this message's body from its first
            // byte.
            int start_index = 0;
            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref start_index, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref start_index, ref err);
            }
            catch (Exception ex)
            {
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(22029, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }
}
