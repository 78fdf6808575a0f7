/*
 * Parses the guild lookup answer: ack, err and one guild record, which decodes its own fields from
 * the shared position.
 */
using System;
using Interface;

namespace NetMessage
{
    /// <summary>
    /// The guild found by name.
    /// </summary>
    public class sGAME_ANS_GUILD_INFO : AsyncSocketClass
    {
        public byte ack;
        public ushort err;
        public GUILDINFO guildInfo;

        public sGAME_ANS_GUILD_INFO(AsyncSocketErrorEventHandler handler)
        {
            // Created in the constructor because the parse fills this object; a failure inside it
            // is reported under code 22405.
            guildInfo = new GUILDINFO();
            OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int pos = 0;

            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref err);
                guildInfo.ParseByteStream(ref stream, ref pos);
            }
            catch (Exception e)
            {
                AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs(22405, e.ToString(), e);
                ErrorOccured(e0);
            }
        }
    }
}
