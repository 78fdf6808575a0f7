/*
 * Sends request 21440 with one byte, endType, as its body; a false return from Send, or any other
 * exception, is caught and passed to ErrorOccured tagged 21440.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// Ends the sponsor contract.
    /// </summary>
    public class sGAME_REQ_SPONSOR2_END : Interface.AsyncSocketClass
    {
        /// <summary>
        /// Sent unchecked as a single byte from 0 to 255; it stays 0 if the caller never sets it.
        /// </summary>
        public byte endType;

        public sGAME_REQ_SPONSOR2_END(Interface.AsyncSocketErrorEventHandler handler)
        {
            this.OnError += handler;
        }

        public void MakeByteStream(Interface.CClient client)
        {
            byte[] stream = new byte[10240];
            int start_index = 0;
            Array.Clear(stream, 0, 10240);
            try
            {
                CONVERT_DATA.ByteToStream(ref stream, ref start_index, endType);
                if (!client.Send(20000, start_index, 21440, stream))
                {
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
                }
            }
            catch (Exception ex)
            {
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(21440, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }
}
