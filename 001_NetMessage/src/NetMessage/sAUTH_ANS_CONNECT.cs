/*
 * Decodes the connect answer from offset zero in a fixed order: ack, err, 32-byte auth key,
 * security key, login id, 64-byte game server host name and port. An exception during parsing is
 * not thrown. It is passed to the handlers subscribed in the constructor as error 12001.
 */
using System;
using Interface;

namespace NetMessage
{
    /// <summary>
    /// The auth server's answer: the auth key and security key for the game login, the account's
    /// login id, and the game server's host name and port.
    /// </summary>
    public class sAUTH_ANS_CONNECT : AsyncSocketClass
    {
        public const int MAX_DOMAIN_NAME_SIZE = 64;

        public byte ack;
        public ushort err;
        public byte[] authKey = new byte[32];
        public uint securityKey;
        /// <summary>
        /// Sized by SIZE_DEFINE.MAX_ID_SIZE, the same count ParseByteStream reads, so the two must
        /// agree.
        /// </summary>
        public char[] loginId = new char[SIZE_DEFINE.MAX_ID_SIZE];
        public byte[] gameserverDNS = new byte[MAX_DOMAIN_NAME_SIZE];
        public ushort gameserverPort;

        public sAUTH_ANS_CONNECT(AsyncSocketErrorEventHandler handler)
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
                CONVERT_DATA.StreamToMultiByte(ref stream, ref pos, ref authKey, 32);
                CONVERT_DATA.StreamToUInt(ref stream, ref pos, ref securityKey);
                CONVERT_DATA.StreamToChar(ref stream, ref pos, ref loginId, SIZE_DEFINE.MAX_ID_SIZE);
                // The host name is read as raw bytes, not chars, and nothing here turns it into
                // text.
                CONVERT_DATA.StreamToMultiByte(ref stream, ref pos, ref gameserverDNS, MAX_DOMAIN_NAME_SIZE);
                CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref gameserverPort);
            }
            catch (Exception e)
            {
                AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs(12001, e.ToString(), e);
                // After a failure, fields parsed before the exception keep their new values and
                // later fields keep their old ones.
                ErrorOccured(e0);
            }
        }
    }
}
