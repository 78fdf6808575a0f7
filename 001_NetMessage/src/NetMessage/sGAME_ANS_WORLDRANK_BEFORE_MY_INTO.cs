/*
 * Decodes the player's own result of the previous week: ack, err, then one WORLDRANK_BEFORE_RANK
 * parsed in place from the same start_index.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// The player's own result of last week.
    /// </summary>
    public class sGAME_ANS_WORLDRANK_BEFORE_MY_INTO : Interface.AsyncSocketClass
    {
        public byte ack;
        public ushort err;
        public WORLDRANK_BEFORE_RANK beforeRank;

        public sGAME_ANS_WORLDRANK_BEFORE_MY_INTO(Interface.AsyncSocketErrorEventHandler handler)
        {
            // Created once so every parse refills the same object; callers keep one reference
            // across answers.
            beforeRank = new WORLDRANK_BEFORE_RANK();
            this.OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int start_index = 0;
            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref start_index, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref start_index, ref err);
                beforeRank.ParseByteStream(ref stream, ref start_index);
            }
            catch (Exception ex)
            {
                // The exception is wrapped with its text and passed to ErrorOccured rather than
                // thrown on.
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(22469, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }
}
