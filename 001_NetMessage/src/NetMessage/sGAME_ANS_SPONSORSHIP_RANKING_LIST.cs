/*
 * Decodes the sponsorship ranking answer: ack, err, an int count, then exactly 100
 * SponsorshipRankingInfo rows read back to back into a preallocated array.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// The sponsorship ranking, a fixed table of 100 rows.
    /// </summary>
    public class sGAME_ANS_SPONSORSHIP_RANKING_LIST : Interface.AsyncSocketClass
    {
        public byte ack;
        public ushort err;
        public int rankCount;
        public SponsorshipRankingInfo[] sponsorshipRanks;

        public sGAME_ANS_SPONSORSHIP_RANKING_LIST(Interface.AsyncSocketErrorEventHandler handler)
        {
            sponsorshipRanks = new SponsorshipRankingInfo[100];
            for (int i = 0; i < 100; i++)
            {
                sponsorshipRanks[i] = new SponsorshipRankingInfo();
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
                // rankCount is only stored; it does not bound the loop below, so a count of 12
                // still reads all 100 rows and the stream must hold every one of them.
                CONVERT_DATA.StreamToInt(ref stream, ref start_index, ref rankCount);
                // Fixed at 100 to match the array size; changing one without the other breaks
                // either the indexing or the wire layout.
                for (int i = 0; i < 100; i++)
                {
                    sponsorshipRanks[i].ParseByteStream(ref stream, ref start_index);
                }
            }
            catch (Exception ex)
            {
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(22438, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }
}
