/*
 * Parses the guild creation answer: after ack and err, the guild record and then the player's own
 * member record each read themselves from the shared position, so the guild record's length sets
 * where the member record starts.
 */
using System;
using Interface;

namespace NetMessage
{
    /// <summary>
    /// The guild just founded, with the player as its master.
    /// </summary>
    public class sGAME_ANS_GUILD_CREATE : AsyncSocketClass
    {
        public byte ack;
        public ushort err;
        public GUILDINFO guildInfo;
        public MYGUILDMEMBERINFO myGuildMemberInfo;

        public sGAME_ANS_GUILD_CREATE(AsyncSocketErrorEventHandler handler)
        {
            guildInfo = new GUILDINFO();
            myGuildMemberInfo = new MYGUILDMEMBERINFO();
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
                // Must follow the guild parse; swapping the two calls would make each record read
                // the other's bytes.
                myGuildMemberInfo.ParseByteStream(ref stream, ref pos);
            }
            catch (Exception e)
            {
                AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs(22400, e.ToString(), e);
                ErrorOccured(e0);
            }
        }
    }
}
