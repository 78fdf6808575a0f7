/*
 * Moves the player's PvP totals between five int fields and a byte stream through CONVERT_DATA.
 * Both methods use one fixed order, so parsing what MakeByteStream wrote restores every field.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// PvP record of the player: wins, losses, streaks and last week's rank.
    /// </summary>
    public class PVP_INFO
    {
        public int totalWin;
        public int totalLose;
        public int currentWinningStreak;
        public int bestWinningStreak;
        /// <summary>
        /// Carried as a plain int; this class does not check it against any rank range.
        /// </summary>
        public int beforeRank;

        public PVP_INFO()
        {
        }

        /// <summary>
        /// Reads in the order wins, losses, current streak, best streak, last rank. Reordering a
        /// field here means reordering it in MakeByteStream and in the sender as well.
        /// </summary>
        public void ParseByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref totalWin);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref totalLose);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref currentWinningStreak);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref bestWinningStreak);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref beforeRank);
        }

        public void MakeByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.IntToStream(ref stream, ref pos, totalWin);
            CONVERT_DATA.IntToStream(ref stream, ref pos, totalLose);
            CONVERT_DATA.IntToStream(ref stream, ref pos, currentWinningStreak);
            CONVERT_DATA.IntToStream(ref stream, ref pos, bestWinningStreak);
            CONVERT_DATA.IntToStream(ref stream, ref pos, beforeRank);
        }
    }
}
