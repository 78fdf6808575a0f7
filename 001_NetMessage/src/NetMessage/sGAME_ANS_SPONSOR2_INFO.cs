/*
 * Decodes a sponsor answer in wire order: an ack byte, an err ushort, a type byte, then a nested
 * SPONSOR2_INFO that keeps reading from the same start_index. If parsing fails, the exception is
 * wrapped with its text and handed to ErrorOccured instead of being thrown.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// The sponsor state (0 offer, 1 missions, 2 ended) and the contract.
    /// </summary>
    public class sGAME_ANS_SPONSOR2_INFO : Interface.AsyncSocketClass
    {
        public byte ack;
        public ushort err;
        public byte Sponsor2Type;
        public SPONSOR2_INFO sponsor2Info;

        public sGAME_ANS_SPONSOR2_INFO(Interface.AsyncSocketErrorEventHandler handler)
        {
            // Built once here, so each parse fills this same object in place instead of replacing
            // it.
            sponsor2Info = new SPONSOR2_INFO();
            this.OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int start_index = 0;
            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref start_index, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref start_index, ref err);
                CONVERT_DATA.StreamToByte(ref stream, ref start_index, ref Sponsor2Type);
                sponsor2Info.ParseByteStream(ref stream, ref start_index);
            }
            catch (Exception ex)
            {
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(22453, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }
}
