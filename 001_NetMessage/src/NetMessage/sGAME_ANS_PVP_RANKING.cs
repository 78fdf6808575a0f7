/*
 * Reads this week's PvP ranking: ack, err, the player's own PVP_RANK and rankCount, then a fixed
 * run of 50 PVP_RANK_INFO rows parsed into the objects the constructor made. Rows beyond rankCount
 * are still read from the stream and stored. Failures are reported through ErrorOccured with code
 * 22326.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// This week's PvP ranking: the player's own position and a fixed table of 50 rows, rankCount of them used.
    /// </summary>
    public class sGAME_ANS_PVP_RANKING : Interface.AsyncSocketClass
    {
        public byte ack;
        public ushort err;
        public PVP_RANK myPvpRankData;
        public int rankCount;
        public PVP_RANK_INFO[] pvpRankInfo;

        public sGAME_ANS_PVP_RANKING(Interface.AsyncSocketErrorEventHandler handler)
        {
            myPvpRankData = new PVP_RANK();
            // The 50 here and the 50 in the parse loop must agree, and the array is never resized.
            pvpRankInfo = new PVP_RANK_INFO[50];
            for (int i = 0; i < 50; i++)
            {
                pvpRankInfo[i] = new PVP_RANK_INFO();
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
                myPvpRankData.ParseByteStream(ref stream, ref start_index);
                CONVERT_DATA.StreamToInt(ref stream, ref start_index, ref rankCount);
                // The loop always reads 50 rows, so the stream's length does not depend on
                // rankCount.
                for (int i = 0; i < 50; i++)
                {
                    pvpRankInfo[i].ParseByteStream(ref stream, ref start_index);
                }
            }
            catch (Exception ex)
            {
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(22326, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }
}
