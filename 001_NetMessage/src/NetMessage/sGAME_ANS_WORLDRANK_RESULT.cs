/*
 * Decodes the final world ranking result reply as ack, err and six ints read in a fixed order from
 * the start of the stream. Nothing is allocated besides the object itself. A decoding exception is
 * caught and handed to ErrorOccured, leaving the fields after the failing one with their earlier
 * values.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// Final result of the finished world championship; rankRange is the rank in hundredths of a percent.
    /// </summary>
    public class sGAME_ANS_WORLDRANK_RESULT : Interface.AsyncSocketClass
    {
        public byte ack;
        public ushort err;
        public int rank;
        public int rankRange;
        public int rankPoint;
        public int playRoundCount;
        public int top1Count;
        public int top3Count;

        public sGAME_ANS_WORLDRANK_RESULT(Interface.AsyncSocketErrorEventHandler handler)
        {
            this.OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            // Always zero at the start, so this message must begin at the first byte of the array
            // passed in.
            int start_index = 0;
            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref start_index, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref start_index, ref err);
                CONVERT_DATA.StreamToInt(ref stream, ref start_index, ref rank);
                // Read right after rank; swapping these two reads would silently exchange the
                // values, since both are ints.
                CONVERT_DATA.StreamToInt(ref stream, ref start_index, ref rankRange);
                CONVERT_DATA.StreamToInt(ref stream, ref start_index, ref rankPoint);
                CONVERT_DATA.StreamToInt(ref stream, ref start_index, ref playRoundCount);
                CONVERT_DATA.StreamToInt(ref stream, ref start_index, ref top1Count);
                CONVERT_DATA.StreamToInt(ref stream, ref start_index, ref top3Count);
            }
            catch (Exception ex)
            {
                // The exception text and object travel inside the event args; the caller gets no
                // exception from ParseByteStream.
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(22375, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }
}
