/*
 * Decodes the current sponsorship period answer: ack, err, then one byte cast to
 * eSponsorshipPeriod.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// The sponsorship period that is running.
    /// </summary>
    public class sGAME_ANS_SPONSORSHIP_CURRENT_PERIOD : Interface.AsyncSocketClass
    {
        public byte ack;
        public ushort err;
        public eSponsorshipPeriod currentPeriod;

        public sGAME_ANS_SPONSORSHIP_CURRENT_PERIOD(Interface.AsyncSocketErrorEventHandler handler)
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
                // Read into a byte first because StreamToByte takes a byte by ref, and an enum
                // field cannot be passed there.
                byte period = 0;
                CONVERT_DATA.StreamToByte(ref stream, ref start_index, ref period);
                // The cast never checks range: a byte of 7 becomes eSponsorshipPeriod value 7 even
                // if no member has that value, so callers comparing against members must expect
                // unnamed values.
                currentPeriod = (eSponsorshipPeriod)period;
            }
            catch (Exception ex)
            {
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(22416, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }
}
