/*
 * Decodes one leaderboard page reply: ack, err and startRank, then 25 WORLDRANK_RANK rows that
 * each parse themselves from the same running index. The rows are created once in the constructor
 * and refilled in place on every parse, and failures are reported through ErrorOccured instead of
 * thrown.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// A page of 25 leaderboard rows starting at startRank; empty rows have uId 0.
    /// </summary>
    public class sGAME_ANS_WORLDRANK_RANK_INFO : Interface.AsyncSocketClass
    {
        public byte ack;
        public ushort err;
        public int startRank;
        public WORLDRANK_RANK[] worldRankRank;

        public sGAME_ANS_WORLDRANK_RANK_INFO(Interface.AsyncSocketErrorEventHandler handler)
        {
            // Each slot is filled here because ParseByteStream calls into every element and would
            // fail on a null one.
            worldRankRank = new WORLDRANK_RANK[25];
            for (int i = 0; i < 25; i++)
            {
                worldRankRank[i] = new WORLDRANK_RANK();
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
                CONVERT_DATA.StreamToInt(ref stream, ref start_index, ref startRank);
                // Rows are filled from worldRankRank[0] to [24] in stream order; the count must
                // match the 25 allocated above.
                for (int i = 0; i < 25; i++)
                {
                    worldRankRank[i].ParseByteStream(ref stream, ref start_index);
                }
            }
            catch (Exception ex)
            {
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(22373, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }
}
