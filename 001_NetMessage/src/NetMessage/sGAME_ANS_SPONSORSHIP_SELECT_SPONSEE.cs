/*
 * Decodes the answer to a sponsee choice: ack and err, then the money type byte followed by two
 * ints for the remaining balances.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// Confirms the choice and gives the money left of the type paid.
    /// </summary>
    public class sGAME_ANS_SPONSORSHIP_SELECT_SPONSEE : Interface.AsyncSocketClass
    {
        public byte ack;
        public ushort err;
        /// <summary>
        /// Tells which kind of money remainMoney refers to; the type byte precedes both amounts on
        /// the wire.
        /// </summary>
        public byte remainMoneyType;
        public int remainMoney;
        public int remainPaidMoney;

        public sGAME_ANS_SPONSORSHIP_SELECT_SPONSEE(Interface.AsyncSocketErrorEventHandler handler)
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
                // Order must stay byte, int, int: reading remainPaidMoney before remainMoney would
                // swap the two balances silently, as both are read as int.
                CONVERT_DATA.StreamToByte(ref stream, ref start_index, ref remainMoneyType);
                CONVERT_DATA.StreamToInt(ref stream, ref start_index, ref remainMoney);
                CONVERT_DATA.StreamToInt(ref stream, ref start_index, ref remainPaidMoney);
            }
            catch (Exception ex)
            {
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(22430, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }
}
