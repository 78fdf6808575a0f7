/*
 * Decodes a PvP choice notification: a ushort uniqueId followed by a one-byte pvpChoice, read from
 * offset 0. The class implements I_PARSE_STREAM and reports read failures through ErrorOccured
 * with code 23020 instead of throwing them.
 */
using System;
using Interface;

namespace NetMessage
{
    public class sGAME_NOT_GAME_PVP_CHOICE : AsyncSocketClass, I_PARSE_STREAM
    {
        public ushort uniqueId;
        public byte pvpChoice;

        public sGAME_NOT_GAME_PVP_CHOICE (AsyncSocketErrorEventHandler handler)  { this.OnError += handler; }

        public void ParseByteStream(ref byte[] stream)
        {
            int idx = 0;

            try
            {
                CONVERT_DATA.StreamToUShort(ref stream, ref idx, ref this.uniqueId);
                CONVERT_DATA.StreamToByte(ref stream, ref idx, ref this.pvpChoice);
            }
            catch (Exception ex)
            {
                AsyncSocketErrorEventArgs ex2 = new AsyncSocketErrorEventArgs(23020, ex.ToString(), ex);
                this.ErrorOccured(ex2);
            }
        } 
    }
}
