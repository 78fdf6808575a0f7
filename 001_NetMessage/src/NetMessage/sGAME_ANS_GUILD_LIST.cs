/*
 * Reads one page of the guild list: ack, err, the total guildCount, listSeq and count, then a
 * fixed block of MAX_GUILD_LIST GUILDLISTINFO records. The records are parsed in place into the
 * entries the constructor made. Reading errors are not thrown but go to ErrorOccured with code
 * 22404.
 */
using System;
using Interface;

namespace NetMessage
{
    /// <summary>
    /// One page of the guild list: the guilds from listSeq on and how many there are in all.
    /// </summary>
    public class sGAME_ANS_GUILD_LIST : AsyncSocketClass
    {
        public byte ack;
        public ushort err;
        public const int MAX_GUILD_LIST = 20;
        public int guildCount;
        public int listSeq;
        public byte count;
        public GUILDLISTINFO[] guildList;

        public sGAME_ANS_GUILD_LIST(AsyncSocketErrorEventHandler handler)
        {
            // Every slot is created up front because ParseByteStream fills the existing objects
            // and never replaces them, so a null slot would make the parse fail.
            guildList = new GUILDLISTINFO[MAX_GUILD_LIST];
            for (int i = 0; i < MAX_GUILD_LIST; ++i)
                guildList[i] = new GUILDLISTINFO();
            OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int pos = 0;

            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref err);
                CONVERT_DATA.StreamToInt(ref stream, ref pos, ref guildCount);
                CONVERT_DATA.StreamToInt(ref stream, ref pos, ref listSeq);
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref count);
                // All 20 records are read whatever count holds, so the stream layout has a fixed
                // length and count does not limit the loop.
                for (int i = 0; i < MAX_GUILD_LIST; ++i)
                    guildList[i].ParseByteStream(ref stream, ref pos);
            }
            catch (Exception e)
            {
                AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs(22404, e.ToString(), e);
                ErrorOccured(e0);
            }
        }
    }
}
