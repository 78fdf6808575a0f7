/*
 * Reads the guild war preparation data. The stream holds ack, err and the opponent guild's info,
 * then memberCount with a block of 50 own-member records, then opponentCount with a block of 50
 * opponent records. The opponent info and both arrays are created once by the constructor and
 * overwritten in place on each parse. A failing read is passed to ErrorOccured with code 22462.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// The guild war before the fight: the opponent guild and both member lists.
    /// </summary>
    public class sGAME_ANS_GUILD_WAR_PREPARE_INFO : Interface.AsyncSocketClass
    {
        public byte ack;
        public ushort err;
        public GUILDWAR_OPPONENT_INFO oppnentGuildInfo;
        public int memberCount;
        public GUILDWAR_MY_MEMBER_INFO[] myGuildMemberInfo;
        public int opponentCount;
        public GUILDWAR_OPPONENT_PREPARE_INFO[] opponentMemberInfo;

        public sGAME_ANS_GUILD_WAR_PREPARE_INFO(Interface.AsyncSocketErrorEventHandler handler)
        {
            oppnentGuildInfo = new GUILDWAR_OPPONENT_INFO();
            // The literal 50 here must match the loop bounds in ParseByteStream, because the parse
            // indexes up to 49 in both arrays.
            myGuildMemberInfo = new GUILDWAR_MY_MEMBER_INFO[50];
            for (int i = 0; i < 50; i++)
            {
                myGuildMemberInfo[i] = new GUILDWAR_MY_MEMBER_INFO();
            }
            opponentMemberInfo = new GUILDWAR_OPPONENT_PREPARE_INFO[50];
            for (int i = 0; i < 50; i++)
            {
                opponentMemberInfo[i] = new GUILDWAR_OPPONENT_PREPARE_INFO();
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
                oppnentGuildInfo.ParseByteStream(ref stream, ref start_index);
                CONVERT_DATA.StreamToInt(ref stream, ref start_index, ref memberCount);
                // Exactly 50 records are read here whatever memberCount holds, so opponentCount is
                // always found right after the full block.
                for (int i = 0; i < 50; i++)
                {
                    myGuildMemberInfo[i].ParseByteStream(ref stream, ref start_index);
                }
                CONVERT_DATA.StreamToInt(ref stream, ref start_index, ref opponentCount);
                // Likewise, 50 opponent records are consumed regardless of opponentCount.
                for (int i = 0; i < 50; i++)
                {
                    opponentMemberInfo[i].ParseByteStream(ref stream, ref start_index);
                }
            }
            catch (Exception ex)
            {
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(22462, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }
}
