/*
 * Decodes a chat room move answer from offset zero: ack, err, an isMove flag, a 64-byte domain
 * name and a port, in that order. The domain name and port are read whatever value isMove holds,
 * so the server must send them in every case.
 */
using System;
using Interface;

namespace NetMessage
{
    /// <summary>
    /// Answer to a room move; when isMove is set the room lives on the chat server at domainName:port.
    /// </summary>
    public class sCHAT_ANS_CHATROOM_MOVE : AsyncSocketClass
    {
        public const int MAX_DOMAIN_NAME_SIZE = 64;

        public byte ack;
        public ushort err;
        public byte isMove;
        public byte[] domainName = new byte[MAX_DOMAIN_NAME_SIZE];
        public ushort port;

        public sCHAT_ANS_CHATROOM_MOVE(AsyncSocketErrorEventHandler handler)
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
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref isMove);
                CONVERT_DATA.StreamToMultiByte(ref stream, ref pos, ref domainName, MAX_DOMAIN_NAME_SIZE);
                CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref port);
            }
            catch (Exception e)
            {
                // Here the error code is the CHAT_ANS_CHATROOM_MOVE value itself rather than a
                // literal. Fields parsed before the failure keep their new values.
                AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs((int)eSERVER_CHAT_ANS.CHAT_ANS_CHATROOM_MOVE, e.ToString(), e);
                ErrorOccured(e0);
            }
        }
    }
}
