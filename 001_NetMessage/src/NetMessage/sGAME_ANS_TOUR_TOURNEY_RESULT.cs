/*
 * Decodes the tourney result answer: ack, err, the rank and reward id as ints, then four
 * TOURNEY_ROUND_RANK entries parsed in place into an array built by the constructor.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// The result of the last tour trial: the rank, the reward and the four round ranks.
    /// </summary>
    public class sGAME_ANS_TOUR_TOURNEY_RESULT : Interface.AsyncSocketClass
    {
        public byte ack;
        public ushort err;
        public int tourneyRank;
        public int rewardId;
        public TOURNEY_ROUND_RANK[] roundRankInfo;

        public sGAME_ANS_TOUR_TOURNEY_RESULT(Interface.AsyncSocketErrorEventHandler handler)
        {
            // Four entries, one per slot read in the loop below; the stream has no count for them,
            // so both places must agree.
            roundRankInfo = new TOURNEY_ROUND_RANK[4];
            for (int i = 0; i < 4; i++)
            {
                roundRankInfo[i] = new TOURNEY_ROUND_RANK();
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
                // Rank and reward id are both ints; their order on the wire is fixed here, and
                // swapping the calls would swap the values with no error.
                CONVERT_DATA.StreamToInt(ref stream, ref start_index, ref tourneyRank);
                CONVERT_DATA.StreamToInt(ref stream, ref start_index, ref rewardId);
                for (int i = 0; i < 4; i++)
                {
                    roundRankInfo[i].ParseByteStream(ref stream, ref start_index);
                }
            }
            catch (Exception ex)
            {
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(22349, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }
}
