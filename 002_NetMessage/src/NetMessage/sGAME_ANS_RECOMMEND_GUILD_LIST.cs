/////////////////////////////////////////////////////////////////
// sGAME_ANS_RECOMMEND_GUILD_LIST
/////////////////////////////////////////////////////////////////

using System;
using System.Net.Sockets;


using Interface;

namespace NetMessage
{
    /// <summary>
    /// Decodes the recommended guild list reply. After ack and err, it reads ten GUILDLISTINFO
    /// entries for recommendGuildList, then five for scoutGuild, then five DBTIMESTAMP values for
    /// recvScoutDate, all from one advancing position. Every slot is allocated in the constructor
    /// and refilled in place on each parse.
    /// </summary>
    public class sGAME_ANS_RECOMMEND_GUILD_LIST : AsyncSocketClass, I_PARSE_STREAM
    {
        public byte ack;
        public UInt16 err;
        public GUILDLISTINFO[] recommendGuildList;
        public GUILDLISTINFO[] scoutGuild;
        public DBTIMESTAMP[] recvScoutDate;

        /***********************생성자***********************************/
        public sGAME_ANS_RECOMMEND_GUILD_LIST(AsyncSocketErrorEventHandler handler)
        {
            int cnt;
            // Ten recommendation slots; this count must match the first parse loop below.
            recommendGuildList = new GUILDLISTINFO[10];
            for (cnt = 0; cnt < 10; cnt++)
                recommendGuildList[cnt] = new GUILDLISTINFO();

            // scoutGuild and recvScoutDate share the size five and are filled in the same loop.
            scoutGuild = new GUILDLISTINFO[5];
            recvScoutDate = new DBTIMESTAMP[5];
            for (cnt = 0; cnt < 5; cnt++)
            {
                scoutGuild[cnt] = new GUILDLISTINFO();
                recvScoutDate[cnt] = new DBTIMESTAMP();
            }
            
            OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int pos = 0;

            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref err);
                for (int cnt = 0; cnt < 10; cnt++)
                    recommendGuildList[cnt].ParseByteStream(ref stream, ref pos);

                for (int cnt = 0; cnt < 5; cnt++)
                    scoutGuild[cnt].ParseByteStream(ref stream, ref pos);

                // The dates form a separate block after all five scout guilds rather than
                // alternating with them.
                for (int cnt = 0; cnt < 5; cnt++)
                    recvScoutDate[cnt].ParseByteStream(ref stream, ref pos);
            }
            catch (Exception error)
            {
                // A failure in any of the twenty nested parses is reported here with this protocol
                // id.
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(PROTOCOL.GAME_ANS_RECOMMEND_GUILD_LIST, error.ToString(), error);
                base.ErrorOccured(e);
            }
        }

    }
}
