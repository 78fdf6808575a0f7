/*
 * Decodes the bind answer from offset zero as an ack byte followed by a ushort err. A parse
 * failure is not thrown. It is raised to the handlers subscribed in the constructor as error
 * 12003.
 */
using System;
using Interface;

namespace NetMessage
{
    /// <summary>
    /// The auth server's answer to the bind choice.
    /// </summary>
    public class sAUTH_ANS_BIND_ACCOUNT_INFO : AsyncSocketClass
    {
        public byte ack;
        public ushort err;

        public sAUTH_ANS_BIND_ACCOUNT_INFO(AsyncSocketErrorEventHandler handler)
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
                AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs(12003, e.ToString(), e);
                ErrorOccured(e0);
            }
        }
    }
}
