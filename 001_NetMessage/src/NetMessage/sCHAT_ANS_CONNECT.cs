/*
 * Fills ack, err and the assigned chat room index from the chat server's connect answer. The three
 * fields are read in wire order through one shared position. Any exception raised while reading
 * goes to ErrorOccured, tagged with the CHAT_ANS_CONNECT id.
 */
using System;
using Interface;

namespace NetMessage
{
    /// <summary>
    /// Answer to the chat connect: the room the client was put in.
    /// </summary>
    public class sCHAT_ANS_CONNECT : AsyncSocketClass
    {
        public byte ack;
        public ushort err;
        public int chatRoomIndex;

        public sCHAT_ANS_CONNECT(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int pos = 0;

            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref err);
                // This is read after ack and err. If the stream ends early, ack and err may
                // already hold the new values while chatRoomIndex keeps its previous value.
                CONVERT_DATA.StreamToInt(ref stream, ref pos, ref chatRoomIndex);
            }
            catch (Exception e)
            {
                AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs((int)eSERVER_CHAT_ANS.CHAT_ANS_CONNECT, e.ToString(), e);
                ErrorOccured(e0);
            }
        }
    }
}
