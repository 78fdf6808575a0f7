/*
 * Unpacks a chat line pushed by the chat server: a type byte, then the sender id and the text as
 * fixed-width char fields. The widths come from SIZE_DEFINE.MAX_ID_SIZE and from the request
 * class's MAX_CHAT_SIZE, so a sent line and a received line use the same text width.
 */
using System;
using Interface;

namespace NetMessage
{
    /// <summary>
    /// A chat line from the chat server: type, sender and text.
    /// </summary>
    public class sCHAT_NOT_CHAT_MESSAGE : AsyncSocketClass
    {
        public byte chatType;
        public char[] sendLoginId = new char[SIZE_DEFINE.MAX_ID_SIZE];
        /// <summary>
        /// The buffer is sized by sCHAT_REQ_CHAT_MESSAGE.MAX_CHAT_SIZE. Changing that constant
        /// changes the layout this class expects.
        /// </summary>
        public char[] chatMessage = new char[sCHAT_REQ_CHAT_MESSAGE.MAX_CHAT_SIZE];

        public sCHAT_NOT_CHAT_MESSAGE(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int pos = 0;

            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref chatType);
                CONVERT_DATA.StreamToChar(ref stream, ref pos, ref sendLoginId, SIZE_DEFINE.MAX_ID_SIZE);
                // Each char field takes its full fixed width, whatever the length of the text
                // inside it.
                CONVERT_DATA.StreamToChar(ref stream, ref pos, ref chatMessage, sCHAT_REQ_CHAT_MESSAGE.MAX_CHAT_SIZE);
            }
            catch (Exception e)
            {
                // The error is tagged with the notice enum's CHAT_NOT_NORMAL_MESSAGE, not an
                // answer id.
                AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs((int)eSERVER_CHAT_NOT.CHAT_NOT_NORMAL_MESSAGE, e.ToString(), e);
                ErrorOccured(e0);
            }
        }
    }
}
