/*
 * Wraps a single mission id as a one-field record that both stream methods move as one int at the
 * caller's position, which then points past it.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// One mission of a sponsor contract.
    /// </summary>
    public class SPONSOR2_MISSION
    {
        public int missionID;

        public SPONSOR2_MISSION()
        {
        }

        public void ParseByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref missionID);
        }

        public void MakeByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.IntToStream(ref stream, ref pos, missionID);
        }
    }
}
