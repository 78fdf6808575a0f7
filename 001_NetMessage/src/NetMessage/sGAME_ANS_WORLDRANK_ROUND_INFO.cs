/*
 * Decodes the per-round results reply: ack and err, then ten WORLDRANK_ROUND entries each parsed
 * from the same running index. The entries are created in the constructor and refilled in place on
 * each parse. Any decoding exception is caught and sent to ErrorOccured.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// The player's results in each round of the week.
    /// </summary>
    public class sGAME_ANS_WORLDRANK_ROUND_INFO : Interface.AsyncSocketClass
    {
        public byte ack;
        public ushort err;
        public WORLDRANK_ROUND[] worldRankRound;

        public sGAME_ANS_WORLDRANK_ROUND_INFO(Interface.AsyncSocketErrorEventHandler handler)
        {
            // Sized to ten to match the parse loop; both counts must change together.
            worldRankRound = new WORLDRANK_ROUND[10];
            for (int i = 0; i < 10; i++)
            {
                worldRankRound[i] = new WORLDRANK_ROUND();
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
                // Each entry advances start_index past its own fields, so the next entry starts
                // where this one ended.
                for (int i = 0; i < 10; i++)
                {
                    worldRankRound[i].ParseByteStream(ref stream, ref start_index);
                }
            }
            catch (Exception ex)
            {
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(22372, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }
}
