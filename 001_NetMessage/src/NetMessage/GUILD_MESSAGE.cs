/*
 * Holds one guild board message, an int id and a 100-char text buffer, and copies both to and from
 * a byte stream with the id first.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// A message on the guild board.
    /// </summary>
    public class GUILD_MESSAGE
    {
        public int messageId;
        public char[] messageText;

        public GUILD_MESSAGE()
        {
            // The text buffer is 100 chars, the count both stream methods pass.
            messageText = new char[100];
            Array.Clear(messageText, 0, 100);
        }

        public void ParseByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref messageId);
            CONVERT_DATA.StreamToChar(ref stream, ref pos, ref messageText, 100);
        }

        public void MakeByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.IntToStream(ref stream, ref pos, messageId);
            CONVERT_DATA.CharToStream(ref stream, ref pos, messageText, 100);
        }
    }
}
