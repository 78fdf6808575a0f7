/*
 * Decodes the tour month ranking: ack, err, the player's rank, point and a total player count as
 * ints, then 100 TOUR_RANK_INFO rows read back to back into a preallocated array.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// The month ranking of the tour: the player's rank and point and up to 100 rows.
    /// </summary>
    public class sGAME_ANS_TOUR_MONTH_RANKING : Interface.AsyncSocketClass
    {
        public byte ack;
        public ushort err;
        public int myRank;
        public int myTourPoint;
        /// <summary>
        /// Stored only; it does not limit how many rows are read, so 100 rows are still read even
        /// when it is 40.
        /// </summary>
        public int totalPlayerCount;
        public TOUR_RANK_INFO[] tourRankInfo;

        public sGAME_ANS_TOUR_MONTH_RANKING(Interface.AsyncSocketErrorEventHandler handler)
        {
            tourRankInfo = new TOUR_RANK_INFO[100];
            for (int i = 0; i < 100; i++)
            {
                tourRankInfo[i] = new TOUR_RANK_INFO();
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
                CONVERT_DATA.StreamToInt(ref stream, ref start_index, ref myRank);
                CONVERT_DATA.StreamToInt(ref stream, ref start_index, ref myTourPoint);
                CONVERT_DATA.StreamToInt(ref stream, ref start_index, ref totalPlayerCount);
                // Every slot is overwritten on each successful parse, so no row from an earlier
                // answer survives it.
                for (int i = 0; i < 100; i++)
                {
                    tourRankInfo[i].ParseByteStream(ref stream, ref start_index);
                }
            }
            catch (Exception ex)
            {
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(22348, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }
}
