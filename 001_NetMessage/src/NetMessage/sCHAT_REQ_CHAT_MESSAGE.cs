/*
 * Serializes a chat line as a type byte, then the receiver id and the text as fixed-width char
 * fields, and sends it to the chat server. Set chatType, recvLoginId and chatMessage before
 * calling MakeByteStream. A Send that returns false becomes an exception, which is reported
 * through ErrorOccured.
 */
using System;
using Interface;

namespace NetMessage
{
    /// <summary>
    /// Sends a chat line of the given chat type; recvLoginId names the receiver of a private line.
    /// </summary>
    public class sCHAT_REQ_CHAT_MESSAGE : AsyncSocketClass
    {
        /// <summary>
        /// This also sizes sCHAT_NOT_CHAT_MESSAGE's text buffer and read width, so both directions
        /// depend on it.
        /// </summary>
        public const int MAX_CHAT_SIZE = 150;

        /// <summary>
        /// The array has a fixed length. Text is copied into it rather than replacing it, so the
        /// serialized width stays MAX_CHAT_SIZE.
        /// </summary>
        public char[] chatMessage = new char[MAX_CHAT_SIZE];
        public char[] recvLoginId = new char[SIZE_DEFINE.MAX_ID_SIZE];
        public byte chatType;

        public sCHAT_REQ_CHAT_MESSAGE(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void MakeByteStream(CClient client)
        {
            byte[] stream = new byte[SIZE_DEFINE.MAX_PACKET_SIZE];
            int pos = 0;

            try
            {
                CONVERT_DATA.ByteToStream(ref stream, ref pos, chatType);
                CONVERT_DATA.CharToStream(ref stream, ref pos, recvLoginId, SIZE_DEFINE.MAX_ID_SIZE);
                // The field order here is type, receiver, text. This differs from the notice's
                // type, sender, text only in which id is carried.
                CONVERT_DATA.CharToStream(ref stream, ref pos, chatMessage, MAX_CHAT_SIZE);
                // pos now equals the bytes written and is sent as the payload length.
                if (false == client.Send((int)eSERVER_TYPE.CHAT, pos, (int)eSERVER_CHAT_REQ.CHAT_REQ_CHAT_MESSAGE, stream))
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
            }
            catch (Exception e)
            {
                AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs((int)eSERVER_CHAT_REQ.CHAT_REQ_CHAT_MESSAGE, e.ToString(), e);
                ErrorOccured(e0);
            }
        }
    }
}
