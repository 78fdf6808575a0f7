/*
 * Moves a mission id and its completion count to and from a byte stream. Both methods use the same
 * order from a shared position, so each mirrors the other.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// The completion of the guild mission on one day.
    /// </summary>
    public class GUILD_MISSION_INFO
    {
        public int missionId;
        public int completeCount;

        public GUILD_MISSION_INFO()
        {
        }

        public void ParseByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref missionId);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref completeCount);
        }

        /// <summary>
        /// Keep this order in step with ParseByteStream.
        /// </summary>
        public void MakeByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.IntToStream(ref stream, ref pos, missionId);
            CONVERT_DATA.IntToStream(ref stream, ref pos, completeCount);
        }
    }
}
