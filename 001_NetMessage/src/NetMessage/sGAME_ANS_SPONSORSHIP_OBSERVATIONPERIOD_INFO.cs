/*
 * Decodes the observation period answer: ack and err, then a DBTIMESTAMP and a WorldstarInfo
 * parsed in that order from one shared start_index, so swapping the two calls would misread both.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// The observation period: its end and the sponsee the player chose.
    /// </summary>
    public class sGAME_ANS_SPONSORSHIP_OBSERVATIONPERIOD_INFO : Interface.AsyncSocketClass
    {
        public byte ack;
        public ushort err;
        public DBTIMESTAMP endDate;
        public WorldstarInfo sponsee;

        public sGAME_ANS_SPONSORSHIP_OBSERVATIONPERIOD_INFO(Interface.AsyncSocketErrorEventHandler handler)
        {
            // Both nested objects are made here and refilled on each parse; if a parse fails
            // partway, fields read before the failure keep their new values while the rest keep
            // the previous ones.
            endDate = new DBTIMESTAMP();
            sponsee = new WorldstarInfo();
            this.OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int start_index = 0;
            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref start_index, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref start_index, ref err);
                endDate.ParseByteStream(ref stream, ref start_index);
                sponsee.ParseByteStream(ref stream, ref start_index);
            }
            catch (Exception ex)
            {
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(22429, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }
}
