/*
 * Decodes the selecting period answer: ack, err, an end timestamp, a price type byte and int
 * value, an int count, then ten WorldstarInfo entries. The count and the fixed loop are
 * independent, so the stream always carries ten entries.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// The selecting period: its end, the price of sponsoring and the world stars to choose from.
    /// </summary>
    public class sGAME_ANS_SPONSORSHIP_SELECTINGPERIOD_INFO : Interface.AsyncSocketClass
    {
        public byte ack;
        public ushort err;
        public DBTIMESTAMP endDate;
        public byte supportingPriceType;
        public int supportingPriceValue;
        public int worldStarCount;
        public WorldstarInfo[] worldStars;

        public sGAME_ANS_SPONSORSHIP_SELECTINGPERIOD_INFO(Interface.AsyncSocketErrorEventHandler handler)
        {
            endDate = new DBTIMESTAMP();
            // Ten slots are allocated to match the parse loop; both limits must change together.
            worldStars = new WorldstarInfo[10];
            for (int i = 0; i < 10; i++)
            {
                worldStars[i] = new WorldstarInfo();
            }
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
                CONVERT_DATA.StreamToByte(ref stream, ref start_index, ref supportingPriceType);
                CONVERT_DATA.StreamToInt(ref stream, ref start_index, ref supportingPriceValue);
                // worldStarCount is stored but does not stop the loop: with a count of 3, entries
                // 3 through 9 are still read and overwrite whatever those slots held.
                CONVERT_DATA.StreamToInt(ref stream, ref start_index, ref worldStarCount);
                for (int i = 0; i < 10; i++)
                {
                    worldStars[i].ParseByteStream(ref stream, ref start_index);
                }
            }
            catch (Exception ex)
            {
                // Not rethrown: the exception and its text go to ErrorOccured instead.
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(22418, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }
}
