/*
 * Reports a completed world career mission. Four ints are written in this order: worldCareerId,
 * stageInfoIndex, tournamentId and missionIndex. The written length is sent under number 21443,
 * and any failure goes to ErrorOccured instead of being thrown.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// Reports a completed world career mission.
    /// </summary>
    public class sGAME_REQ_WORLD_CAREER_COMPLETE_QUEST : Interface.AsyncSocketClass
    {
        public int worldCareerId;
        public int stageInfoIndex;
        public int tournamentId;
        public int missionIndex;

        public sGAME_REQ_WORLD_CAREER_COMPLETE_QUEST(Interface.AsyncSocketErrorEventHandler handler)
        {
            this.OnError += handler;
        }

        public void MakeByteStream(Interface.CClient client)
        {
            byte[] stream = new byte[10240];
            int start_index = 0;
            Array.Clear(stream, 0, 10240);
            try
            {
                // Each IntToStream call moves start_index on by ref, so the four calls lay the
                // fields end to end. start_index ends as their combined length, and the line order
                // is the byte order.
                CONVERT_DATA.IntToStream(ref stream, ref start_index, worldCareerId);
                CONVERT_DATA.IntToStream(ref stream, ref start_index, stageInfoIndex);
                CONVERT_DATA.IntToStream(ref stream, ref start_index, tournamentId);
                CONVERT_DATA.IntToStream(ref stream, ref start_index, missionIndex);
                if (!client.Send(20000, start_index, 21443, stream))
                {
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
                }
            }
            catch (Exception ex)
            {
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(21443, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }
}
