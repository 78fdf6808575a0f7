/*
 * Decodes the tour result answer: ack and err, then a grade byte and two ints for rank and point,
 * read in that order from offset zero.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// The result of the finished tour.
    /// </summary>
    public class sGAME_ANS_TOUR_RESULT : Interface.AsyncSocketClass
    {
        public byte ack;
        public ushort err;
        public byte tourGrade;
        public int tourRank;
        public int tourPoint;

        public sGAME_ANS_TOUR_RESULT(Interface.AsyncSocketErrorEventHandler handler)
        {
            this.OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            // The stream must begin with the ack byte, since reading starts at index zero.
            int start_index = 0;
            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref start_index, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref start_index, ref err);
                CONVERT_DATA.StreamToByte(ref stream, ref start_index, ref tourGrade);
                CONVERT_DATA.StreamToInt(ref stream, ref start_index, ref tourRank);
                CONVERT_DATA.StreamToInt(ref stream, ref start_index, ref tourPoint);
            }
            catch (Exception ex)
            {
                // The exception is wrapped with its text and passed to ErrorOccured, not rethrown,
                // so the caller of ParseByteStream does not see it.
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(22350, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }
}
