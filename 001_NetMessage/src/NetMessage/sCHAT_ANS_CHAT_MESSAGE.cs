/*
 * Reads the chat server's answer to a sent chat line into ack and err, in that order, from the
 * start of the received stream. A read failure is not thrown to the caller. It goes to
 * ErrorOccured with the CHAT_ANS_CHAT_MESSAGE id and the exception text.
 */
using System;
using Interface;

namespace NetMessage
{
    /// <summary>
    /// Answer to a sent chat line.
    /// </summary>
    public class sCHAT_ANS_CHAT_MESSAGE : AsyncSocketClass
    {
        public byte ack;
        public ushort err;

        /// <summary>
        /// The caller's handler is added to OnError, so the only sign that parsing failed is that
        /// event.
        /// </summary>
        public sCHAT_ANS_CHAT_MESSAGE(AsyncSocketErrorEventHandler handler)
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
            }
            catch (Exception e)
            {
                AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs((int)eSERVER_CHAT_ANS.CHAT_ANS_CHAT_MESSAGE, e.ToString(), e);
                ErrorOccured(e0);
            }
        }
    }
}
