/*
 * Builds one ranking row from a user id, a PVP_RANK and a RANK_USER. It serializes the row by
 * handling the id and then delegating to each part at the shared pos.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// One row of the PvP ranking: the ladder position and the user's profile.
    /// </summary>
    public class PVP_RANK_INFO
    {
        /// <summary>
        /// Stored apart from rankUserData.uId, so the stream carries the user id twice per row.
        /// </summary>
        public long uId;
        public PVP_RANK pvpRankData;
        public RANK_USER rankUserData;

        /// <summary>
        /// Both parts are created here because the stream methods call into them and never allocate
        /// them.
        /// </summary>
        public PVP_RANK_INFO()
        {
            pvpRankData = new PVP_RANK();
            rankUserData = new RANK_USER();
        }

        public void ParseByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.StreamToLong(ref stream, ref pos, ref uId);
            pvpRankData.ParseByteStream(ref stream, ref pos);
            rankUserData.ParseByteStream(ref stream, ref pos);
        }

        public void MakeByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.LongToStream(ref stream, ref pos, uId);
            pvpRankData.MakeByteStream(ref stream, ref pos);
            rankUserData.MakeByteStream(ref stream, ref pos);
        }
    }
}
