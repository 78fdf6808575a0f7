/*
 * Reads the answer that ends a sponsor contract: ack, err and the endType byte, in that order from
 * offset 0. Reading errors are not thrown; they are wrapped with code 22455 and sent to
 * ErrorOccured.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// Confirms the end of the sponsor contract.
    /// </summary>
    public class sGAME_ANS_SPONSOR2_END : Interface.AsyncSocketClass
    {
        public byte ack;
        public ushort err;
        public byte endType;

        public sGAME_ANS_SPONSOR2_END(Interface.AsyncSocketErrorEventHandler handler)
        {
            this.OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int start_index = 0;
            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref start_index, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref start_index, ref err);
                // endType is stored as the raw byte, and the shown code gives none of its values a
                // meaning.
                CONVERT_DATA.StreamToByte(ref stream, ref start_index, ref endType);
            }
            catch (Exception ex)
            {
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(22455, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }
}
