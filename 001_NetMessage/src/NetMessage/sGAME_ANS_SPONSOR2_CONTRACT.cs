/*
 * Reads the sponsor contract answer: ack and err, followed by a SPONSOR2_INFO that parses itself
 * from the shared start_index into the instance the constructor created. Any exception while
 * reading is wrapped with code 22454 and passed to ErrorOccured.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// The signed contract.
    /// </summary>
    public class sGAME_ANS_SPONSOR2_CONTRACT : Interface.AsyncSocketClass
    {
        public byte ack;
        public ushort err;
        public SPONSOR2_INFO sponsor2Info;

        public sGAME_ANS_SPONSOR2_CONTRACT(Interface.AsyncSocketErrorEventHandler handler)
        {
            // sponsor2Info is filled in place, so a reused instance has its contract data replaced
            // on each parse.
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
                sponsor2Info.ParseByteStream(ref stream, ref start_index);
            }
            catch (Exception ex)
            {
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(22454, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }
}
