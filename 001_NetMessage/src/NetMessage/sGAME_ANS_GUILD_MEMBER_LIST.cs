/*
 * Reads a guild's member list: ack, err, guildUniqueId and count, then exactly MAX_GUILD_MEMBER
 * (50) GUILDMEMBERINFO records parsed into the objects the constructor created. The array is
 * reused, so each parse overwrites every slot. Failures are reported through ErrorOccured with
 * code 22403.
 */
using System;
using Interface;

namespace NetMessage
{
    /// <summary>
    /// The members of a guild, at most MAX_GUILD_MEMBER.
    /// </summary>
    public class sGAME_ANS_GUILD_MEMBER_LIST : AsyncSocketClass
    {
        public byte ack;
        public ushort err;
        public const int MAX_GUILD_MEMBER = 50;
        public int guildUniqueId;
        public byte count;
        public GUILDMEMBERINFO[] memberInfo;

        public sGAME_ANS_GUILD_MEMBER_LIST(AsyncSocketErrorEventHandler handler)
        {
            // Slots are allocated once here so the parse loop can fill each one in place.
            memberInfo = new GUILDMEMBERINFO[MAX_GUILD_MEMBER];
            for (int i = 0; i < MAX_GUILD_MEMBER; ++i)
                memberInfo[i] = new GUILDMEMBERINFO();
            OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int pos = 0;

            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref err);
                CONVERT_DATA.StreamToInt(ref stream, ref pos, ref guildUniqueId);
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref count);
                // The loop runs 50 times whatever count holds; count is read but does not limit
                // how many records are consumed.
                for (int i = 0; i < MAX_GUILD_MEMBER; ++i)
                    memberInfo[i].ParseByteStream(ref stream, ref pos);
            }
            catch (Exception e)
            {
                AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs(22403, e.ToString(), e);
                ErrorOccured(e0);
            }
        }
    }
}
