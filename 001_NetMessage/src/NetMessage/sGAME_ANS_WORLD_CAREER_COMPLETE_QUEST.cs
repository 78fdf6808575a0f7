/*
 * Decodes the reply to a completed world career mission: ack, err and four ints in a fixed order
 * from the start of the stream. Only value fields are involved, so no allocation is needed beyond
 * the object. A decoding exception is caught and reported through ErrorOccured.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// Confirms a completed world career mission and echoes what was sent.
    /// </summary>
    public class sGAME_ANS_WORLD_CAREER_COMPLETE_QUEST : Interface.AsyncSocketClass
    {
        public byte ack;
        public ushort err;
        public int worldCareerId;
        public int stageInfoIndex;
        public int tournamentId;
        public int missionIndex;

        public sGAME_ANS_WORLD_CAREER_COMPLETE_QUEST(Interface.AsyncSocketErrorEventHandler handler)
        {
            this.OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int start_index = 0;
            try
            {
                // The four int reads after ack and err share start_index by ref, so their order
                // here is the wire order; since they are all ints, a misordering would not fail
                // but would swap values.
                CONVERT_DATA.StreamToByte(ref stream, ref start_index, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref start_index, ref err);
                CONVERT_DATA.StreamToInt(ref stream, ref start_index, ref worldCareerId);
                CONVERT_DATA.StreamToInt(ref stream, ref start_index, ref stageInfoIndex);
                CONVERT_DATA.StreamToInt(ref stream, ref start_index, ref tournamentId);
                CONVERT_DATA.StreamToInt(ref stream, ref start_index, ref missionIndex);
            }
            catch (Exception ex)
            {
                // Fields parsed before an exception keep their new values; the method returns
                // normally either way.
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(22458, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }
}
