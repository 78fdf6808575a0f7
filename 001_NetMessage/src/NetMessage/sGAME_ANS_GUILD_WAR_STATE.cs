/*
 * Reads the guild war state answer: ack and err, the state byte, then the war id and the round as
 * ints, all in that fixed order. The state is stored as the raw byte. A failing read goes to
 * ErrorOccured with code 22461 instead of being thrown.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// The guild war's state (eGUILDWAR_STATE) and the war and round now on.
    /// </summary>
    public class sGAME_ANS_GUILD_WAR_STATE : Interface.AsyncSocketClass
    {
        public byte ack;
        public ushort err;
        public byte guildWarState;
        public int guildWarId;
        public int guildWarRound;

        public sGAME_ANS_GUILD_WAR_STATE(Interface.AsyncSocketErrorEventHandler handler)
        {
            this.OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int start_index = 0;
            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref start_index, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref start_index, ref err);
                // The state is a single byte while id and round are ints, so the order of these
                // three calls fixes where the later ones read.
                CONVERT_DATA.StreamToByte(ref stream, ref start_index, ref guildWarState);
                CONVERT_DATA.StreamToInt(ref stream, ref start_index, ref guildWarId);
                CONVERT_DATA.StreamToInt(ref stream, ref start_index, ref guildWarRound);
            }
            catch (Exception ex)
            {
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(22461, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }
}
