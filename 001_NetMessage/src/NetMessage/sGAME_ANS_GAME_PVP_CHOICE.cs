/*
 * Decodes the reply to a PvP choice, which carries only a result byte followed by an error code.
 * The class implements I_PARSE_STREAM, and a failed read is reported through ErrorOccured with
 * code 22035 instead of propagating.
 */
using System;
using Interface;

namespace NetMessage
{
    public class sGAME_ANS_GAME_PVP_CHOICE : AsyncSocketClass, I_PARSE_STREAM
    {
        public byte ack;
        public ushort err;

        public sGAME_ANS_GAME_PVP_CHOICE (AsyncSocketErrorEventHandler handler)  { this.OnError += handler; }

        public void ParseByteStream(ref byte[] stream)
        {
            int idx = 0;

            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref idx, ref this.ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref idx, ref this.err);
            }
            catch (Exception ex)
            {
                AsyncSocketErrorEventArgs ex2 = new AsyncSocketErrorEventArgs(22035, ex.ToString(), ex);
                this.ErrorOccured(ex2);
            }
        } 
    }
}
