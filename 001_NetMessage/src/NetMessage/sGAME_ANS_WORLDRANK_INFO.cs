/*
 * Decodes the world ranking info reply from a byte array into public fields. The constructor
 * attaches the caller's error handler and allocates the ten-slot worldRankStandard array.
 * ParseByteStream reads ack, err, seven ints and recvReward, then ten ints, all through one shared
 * index. Any exception during decoding is caught and passed to ErrorOccured rather than thrown to
 * the caller.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// State of the current world championship: week id, the player's standing and the rate table.
    /// </summary>
    public class sGAME_ANS_WORLDRANK_INFO : Interface.AsyncSocketClass
    {
        public byte ack;
        public ushort err;
        public int worldRankId;
        public int prCount;
        public int myRank;
        public int rankPoint;
        public int playRoundCount;
        public int top1Count;
        public int top3Count;
        public byte recvReward;
        public int[] worldRankStandard;

        public sGAME_ANS_WORLDRANK_INFO(Interface.AsyncSocketErrorEventHandler handler)
        {
            // Allocated once with ten slots; each parse overwrites this same array in place, so a
            // reference kept by a caller sees the next message's values.
            worldRankStandard = new int[10];
            this.OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            // Parsing always starts at the first byte, and every reader takes this index by ref,
            // so the order of the calls below is the order of the fields in the stream.
            int start_index = 0;
            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref start_index, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref start_index, ref err);
                CONVERT_DATA.StreamToInt(ref stream, ref start_index, ref worldRankId);
                CONVERT_DATA.StreamToInt(ref stream, ref start_index, ref prCount);
                CONVERT_DATA.StreamToInt(ref stream, ref start_index, ref myRank);
                CONVERT_DATA.StreamToInt(ref stream, ref start_index, ref rankPoint);
                CONVERT_DATA.StreamToInt(ref stream, ref start_index, ref playRoundCount);
                CONVERT_DATA.StreamToInt(ref stream, ref start_index, ref top1Count);
                CONVERT_DATA.StreamToInt(ref stream, ref start_index, ref top3Count);
                CONVERT_DATA.StreamToByte(ref stream, ref start_index, ref recvReward);
                // The ten reads match the ten slots allocated in the constructor; raising this
                // count alone would index past the array.
                for (int i = 0; i < 10; i++)
                {
                    CONVERT_DATA.StreamToInt(ref stream, ref start_index, ref worldRankStandard[i]);
                }
            }
            catch (Exception ex)
            {
                // Fields read before the failure keep their new values and later ones keep their
                // previous values; the exception is not rethrown.
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(22371, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }
}
