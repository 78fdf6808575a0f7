/*
 * Serializes the chat join request and sends it to the chat server. The fields go out in this
 * order: the login id as a fixed-width char field, the guild id, then the language code. Fill the
 * fields before MakeByteStream. A false result from Send is raised as an exception and reported
 * through ErrorOccured with the CHAT_REQ_CONNECT id.
 */
using System;
using Interface;

namespace NetMessage
{
    /// <summary>
    /// Joins the chat server: login id, guild and language.
    /// </summary>
    public class sCHAT_REQ_CONNECT : AsyncSocketClass
    {
        public char[] loginId = new char[SIZE_DEFINE.MAX_ID_SIZE];
        public int guildId;
        public byte languageCode;

        public sCHAT_REQ_CONNECT(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void MakeByteStream(CClient client)
        {
            byte[] stream = new byte[SIZE_DEFINE.MAX_PACKET_SIZE];
            int pos = 0;

            try
            {
                // The login id always takes MAX_ID_SIZE chars, so guildId starts at a fixed
                // offset.
                CONVERT_DATA.CharToStream(ref stream, ref pos, loginId, SIZE_DEFINE.MAX_ID_SIZE);
                CONVERT_DATA.IntToStream(ref stream, ref pos, guildId);
                CONVERT_DATA.ByteToStream(ref stream, ref pos, languageCode);
                // Payload length is pos after the three writes.
                if (false == client.Send((int)eSERVER_TYPE.CHAT, pos, (int)eSERVER_CHAT_REQ.CHAT_REQ_CONNECT, stream))
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
            }
            catch (Exception e)
            {
                AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs((int)eSERVER_CHAT_REQ.CHAT_REQ_CONNECT, e.ToString(), e);
                ErrorOccured(e0);
            }
        }
    }
}
