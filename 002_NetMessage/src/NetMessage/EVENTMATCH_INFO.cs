/*
 * Carries one event match between a byte stream and its fields. ParseByteStream and MakeByteStream
 * walk the same four fields in the same order from a shared position, so a written record reads
 * back unchanged.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// An event match and its schedule.
    /// </summary>
    public class EVENTMATCH_INFO
    {
        public int eventMatchId;
        public int tournamentId;
        public DBTIMESTAMP startDate;
        public DBTIMESTAMP endDate;

        /// <summary>
        /// Both dates are created up front, because reading and writing pass through to them.
        /// </summary>
        public EVENTMATCH_INFO()
        {
            startDate = new DBTIMESTAMP();
            endDate = new DBTIMESTAMP();
        }

        public void ParseByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref eventMatchId);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref tournamentId);
            startDate.ParseByteStream(ref stream, ref pos);
            endDate.ParseByteStream(ref stream, ref pos);
        }

        /// <summary>
        /// Keep this order in step with ParseByteStream.
        /// </summary>
        public void MakeByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.IntToStream(ref stream, ref pos, eventMatchId);
            CONVERT_DATA.IntToStream(ref stream, ref pos, tournamentId);
            startDate.MakeByteStream(ref stream, ref pos);
            endDate.MakeByteStream(ref stream, ref pos);
        }
    }
}
