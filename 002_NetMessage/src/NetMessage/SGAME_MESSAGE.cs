/*
 * Defines paired request and answer messages for a game socket client; each class derives from
 * Interface.AsyncSocketClass and adds the caller's handler to OnError in its constructor. Request
 * classes write their fields, if any, into a new 10240-byte buffer with CONVERT_DATA, moving
 * curPos forward. They then pass 20000, the written length, the message code and the buffer to
 * client.Send. Answer and notice classes read a received buffer from front to back with one
 * cursor. They hand the same stream and cursor to nested records, so each read continues where the
 * previous one stopped. Exceptions raised while building, sending or parsing are caught and passed
 * to ErrorOccured with that message's code.
 */
namespace NetMessage
{
    /// <summary>
    /// Answer with the ack and err header, a tournament index, the remaining time, 100 ranking rows
    /// and the caller's own entry. The arrays and entries are created once and refilled in place by
    /// each parse.
    /// </summary>
    public class sGAME_ANS_EVENTMATCH_RANK : Interface.AsyncSocketClass
    {
        public byte ack;
        public ushort err;
        public int Tournament_Index;
        public int RemainTime;
        public EVENTMATCH_RANK[] eventMatchRankTop100;
        public EVENTMATCH_PERSONAL_CACHE MyRank;

        public sGAME_ANS_EVENTMATCH_RANK(Interface.AsyncSocketErrorEventHandler handler)
        {
            // Every element must exist before parsing, because ParseByteStream calls into each row
            // without creating it.
            eventMatchRankTop100 = new EVENTMATCH_RANK[100];
            for (int i = 0; i < 100; i++)
                eventMatchRankTop100[i] = new EVENTMATCH_RANK();
            MyRank = new EVENTMATCH_PERSONAL_CACHE();

            OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            // The cursor starts at 0 on every call, so the stream must begin at this message's
            // first field. Each CONVERT_DATA read moves it past the field it consumed.
            int curPos = 0;
            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref curPos, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref curPos, ref err);
                CONVERT_DATA.StreamToInt(ref stream, ref curPos, ref Tournament_Index);
                CONVERT_DATA.StreamToInt(ref stream, ref curPos, ref RemainTime);
                // Exactly 100 rows are read and no count field precedes them, and MyRank follows
                // them. This order must match the sender's layout byte for byte, or every later
                // field shifts.
                for (int i = 0; i < 100; i++)
                    eventMatchRankTop100[i].ParseByteStream(ref stream, ref curPos);
                MyRank.ParseByteStream(ref stream, ref curPos);
            }
            catch (System.Exception ex)
            {
                // If a read throws midway, fields already parsed keep their new values and later
                // ones keep what the previous parse left. The handler gets 22466 along with the
                // exception text.
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(22466, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Request with no payload: only the code 21452 tells the receiver what is asked.
    /// </summary>
    public class sGAME_REQ_EVENTMATCH_INFO : Interface.AsyncSocketClass
    {
        public sGAME_REQ_EVENTMATCH_INFO(Interface.AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void MakeByteStream(Interface.CClient client)
        {
            // The buffer is local to this call, so repeated sends never share or reuse one
            // another's bytes.
            byte[] stream = new byte[10240];
            int curPos = 0;

            System.Array.Clear(stream, 0, 10240);
            try
            {
                // Nothing is written first, so curPos is still 0 and the length passed is 0. A
                // false return is turned into an exception so that it reaches the same catch as
                // serialization errors.
                if (client.Send(20000, curPos, 21452, stream) == false)
                {
                    throw new System.Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
                }
            }
            catch (System.Exception ex)
            {
                // Request failures report the same code that was sent. sGAME_ANS_EVENTMATCH_INFO
                // reports its own code, 22467, instead.
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(21452, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Answer made of the ack and err header followed by 30 info records, with no count field
    /// giving how many are filled.
    /// </summary>
    public class sGAME_ANS_EVENTMATCH_INFO : Interface.AsyncSocketClass
    {
        public byte ack;
        public ushort err;
        public EVENTMATCH_INFO[] eventMatchInfo;

        public sGAME_ANS_EVENTMATCH_INFO(Interface.AsyncSocketErrorEventHandler handler)
        {
            // The 30 records are created here so that each parse can call ParseByteStream on every
            // element directly.
            eventMatchInfo = new EVENTMATCH_INFO[30];
            for (int i = 0; i < 30; i++)
                eventMatchInfo[i] = new EVENTMATCH_INFO();

            OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int curPos = 0;
            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref curPos, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref curPos, ref err);
                // Each record reads its own fields from the shared cursor, so its size decides
                // where the next record starts.
                for (int i = 0; i < 30; i++)
                    eventMatchInfo[i].ParseByteStream(ref stream, ref curPos);
            }
            catch (System.Exception ex)
            {
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(22467, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Request carrying one int, Tournament_Index, which must be set before MakeByteStream is
    /// called.
    /// </summary>
    public class sGAME_REQ_EVENTMATCH_REWARD : Interface.AsyncSocketClass
    {
        public int Tournament_Index;

        public sGAME_REQ_EVENTMATCH_REWARD(Interface.AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void MakeByteStream(Interface.CClient client)
        {
            byte[] stream = new byte[10240];
            int curPos = 0;


            System.Array.Clear(stream, 0, 10240);
            try
            {
                // After this write, curPos holds the payload length that is passed to Send as the
                // second argument.
                CONVERT_DATA.IntToStream(ref stream, ref curPos, Tournament_Index);

                if (client.Send(20000, curPos, 21453, stream) == false)
                {
                    throw new System.Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
                }
            }
            catch (System.Exception ex)
            {
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(21453, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Answer carrying only ack and err. If the stream is too short and a CONVERT_DATA read throws,
    /// the failure is reported under 22468.
    /// </summary>
    public class sGAME_ANS_EVENTMATCH_REWARD : Interface.AsyncSocketClass
    {
        public byte ack;
        public ushort err;

        public sGAME_ANS_EVENTMATCH_REWARD(Interface.AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int curPos = 0;
            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref curPos, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref curPos, ref err);
            }
            catch (System.Exception ex)
            {
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(22468, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Request with no payload; Send gets a length of 0 and the code 21445.
    /// </summary>
    public class sGAME_REQ_AI_CHANGE : Interface.AsyncSocketClass
    {
        public sGAME_REQ_AI_CHANGE(Interface.AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void MakeByteStream(Interface.CClient client)
        {
            byte[] stream = new byte[10240];
            int curPos = 0;

            System.Array.Clear(stream, 0, 10240);
            try
            {
                if (client.Send(20000, curPos, 21445, stream) == false)
                {
                    throw new System.Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
                }
            }
            catch (System.Exception ex)
            {
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(21445, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Answer with the header, a flag, one SHOT_INFO1 record and the current hole's play time.
    /// </summary>
    public class sGAME_ANS_AI_CHANGE : Interface.AsyncSocketClass
    {
        public byte ack;
        public ushort err;
        public bool isShotInfo1;
        public SHOT_INFO1 shotInfo1;
        public uint currHolePlaytime;
        
        public sGAME_ANS_AI_CHANGE(Interface.AsyncSocketErrorEventHandler handler)
        {
            // shotInfo1 is created once, so each parse overwrites the same object that callers may
            // still hold.
            shotInfo1 = new SHOT_INFO1();

            OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int curPos = 0;
            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref curPos, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref curPos, ref err);
                // isShotInfo1 does not gate the next read: shotInfo1 is parsed either way, then
                // currHolePlaytime. This parser therefore expects the record's bytes whether the
                // flag is true or false.
                CONVERT_DATA.StreamToBool(ref stream, ref curPos, ref isShotInfo1);
                shotInfo1.ParseByteStream(ref stream, ref curPos);
                CONVERT_DATA.StreamToUInt(ref stream, ref curPos, ref currHolePlaytime);
            }
            catch (System.Exception ex)
            {
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(22460, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Request whose only payload is reqSequence, written as an int before sending code 21456.
    /// </summary>
    public class sGAME_REQ_GUILD_WAR_RANKING : Interface.AsyncSocketClass
    {
        public int reqSequence;

        public sGAME_REQ_GUILD_WAR_RANKING(Interface.AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void MakeByteStream(Interface.CClient client)
        {
            byte[] stream = new byte[10240];
            int curPos = 0;


            System.Array.Clear(stream, 0, 10240);
            try
            {
                // reqSequence is written as given; this class does not check its value.
                CONVERT_DATA.IntToStream(ref stream, ref curPos, reqSequence);

                if (client.Send(20000, curPos, 21456, stream) == false)
                {
                    throw new System.Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
                }
            }
            catch (System.Exception ex)
            {
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(21456, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Answer holding the header, an echoed reqSequence and ten guild ranking rows.
    /// </summary>
    public class sGAME_ANS_GUILD_WAR_RANKING : Interface.AsyncSocketClass
    {
        public byte ack;
        public ushort err;
        public int reqSequence;
        public GUILDWAR_RANK[] guildList;

        public sGAME_ANS_GUILD_WAR_RANKING(Interface.AsyncSocketErrorEventHandler handler)
        {
            guildList = new GUILDWAR_RANK[10];
            for (int i = 0; i < 10; i++)
                guildList[i] = new GUILDWAR_RANK();

            OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int curPos = 0;
            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref curPos, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref curPos, ref err);
                // reqSequence is read back into this answer, so the caller can compare it with the
                // value sent in sGAME_REQ_GUILD_WAR_RANKING.
                CONVERT_DATA.StreamToInt(ref stream, ref curPos, ref reqSequence);
                // Ten rows are read every time, with no count field, so the array size must stay
                // in step with the sender.
                for (int i = 0; i < 10; i++)
                    guildList[i].ParseByteStream(ref stream, ref curPos);
            }
            catch (System.Exception ex)
            {
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(22471, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Request with no payload that sends code 21457.
    /// </summary>
    public class sGAME_REQ_GUILD_WAR_RANKING_MY_GUILD : Interface.AsyncSocketClass
    {
        public sGAME_REQ_GUILD_WAR_RANKING_MY_GUILD(Interface.AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void MakeByteStream(Interface.CClient client)
        {
            byte[] stream = new byte[10240];
            int curPos = 0;

            System.Array.Clear(stream, 0, 10240);
            try
            {
                if (client.Send(20000, curPos, 21457, stream) == false)
                {
                    throw new System.Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
                }
            }
            catch (System.Exception ex)
            {
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(21457, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Answer with the header and a single GUILDWAR_RANK record rather than a list.
    /// </summary>
    public class sGAME_ANS_GUILD_WAR_RANKING_MY_GUILD : Interface.AsyncSocketClass
    {
        public byte ack;
        public ushort err;
        public GUILDWAR_RANK guildWarRank;

        public sGAME_ANS_GUILD_WAR_RANKING_MY_GUILD(Interface.AsyncSocketErrorEventHandler handler)
        {
            guildWarRank = new GUILDWAR_RANK();

            OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int curPos = 0;
            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref curPos, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref curPos, ref err);
                // The record continues from the cursor left after err, so it must follow the
                // header directly on the wire.
                guildWarRank.ParseByteStream(ref stream, ref curPos);
            }
            catch (System.Exception ex)
            {
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(22472, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Same layout as sGAME_REQ_GUILD_WAR_RANKING, one int reqSequence, but sent under code 21458.
    /// </summary>
    public class sGAME_REQ_GUILD_WAR_BEFORE_RANKING : Interface.AsyncSocketClass
    {
        public int reqSequence;

        public sGAME_REQ_GUILD_WAR_BEFORE_RANKING(Interface.AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void MakeByteStream(Interface.CClient client)
        {
            byte[] stream = new byte[10240];
            int curPos = 0;


            System.Array.Clear(stream, 0, 10240);
            try
            {
                // The int is the whole payload, so the length passed to Send is just what
                // IntToStream advanced curPos by.
                CONVERT_DATA.IntToStream(ref stream, ref curPos, reqSequence);

                if (client.Send(20000, curPos, 21458, stream) == false)
                {
                    throw new System.Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
                }
            }
            catch (System.Exception ex)
            {
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(21458, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Same layout as sGAME_ANS_GUILD_WAR_RANKING (header, reqSequence, ten rows); parse failures
    /// report 22473.
    /// </summary>
    public class sGAME_ANS_GUILD_WAR_BEFORE_RANKING : Interface.AsyncSocketClass
    {
        public byte ack;
        public ushort err;
        public int reqSequence;
        public GUILDWAR_RANK[] guildList;

        public sGAME_ANS_GUILD_WAR_BEFORE_RANKING(Interface.AsyncSocketErrorEventHandler handler)
        {
            guildList = new GUILDWAR_RANK[10];
            for (int i = 0; i < 10; i++)
                guildList[i] = new GUILDWAR_RANK();

            OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int curPos = 0;
            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref curPos, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref curPos, ref err);
                CONVERT_DATA.StreamToInt(ref stream, ref curPos, ref reqSequence);
                // The ten rows are refilled in place, so a row object a caller kept from the
                // previous answer changes too.
                for (int i = 0; i < 10; i++)
                    guildList[i].ParseByteStream(ref stream, ref curPos);
            }
            catch (System.Exception ex)
            {
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(22473, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Request with no payload that sends code 21459.
    /// </summary>
    public class sGAME_REQ_GUILD_WAR_BEFORE_RANKING_MY_GUILD : Interface.AsyncSocketClass
    {
        public sGAME_REQ_GUILD_WAR_BEFORE_RANKING_MY_GUILD(Interface.AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void MakeByteStream(Interface.CClient client)
        {
            byte[] stream = new byte[10240];
            int curPos = 0;

            System.Array.Clear(stream, 0, 10240);
            try
            {
                if (client.Send(20000, curPos, 21459, stream) == false)
                {
                    throw new System.Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
                }
            }
            catch (System.Exception ex)
            {
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(21459, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Answer holding one GUILDWAR_RANK after the header; failures report 22474.
    /// </summary>
    public class sGAME_ANS_GUILD_WAR_BEFORE_RANKING_MY_GUILD : Interface.AsyncSocketClass
    {
        public byte ack;
        public ushort err;
        public GUILDWAR_RANK guildWarRank;

        public sGAME_ANS_GUILD_WAR_BEFORE_RANKING_MY_GUILD(Interface.AsyncSocketErrorEventHandler handler)
        {
            guildWarRank = new GUILDWAR_RANK();

            OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int curPos = 0;
            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref curPos, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref curPos, ref err);
                guildWarRank.ParseByteStream(ref stream, ref curPos);
            }
            catch (System.Exception ex)
            {
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(22474, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Request carrying one int, uniqueid, sent under code 21460.
    /// </summary>
    public class sGAME_REQ_GMS_NOTICE : Interface.AsyncSocketClass
    {
        public int uniqueid;

        public sGAME_REQ_GMS_NOTICE(Interface.AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void MakeByteStream(Interface.CClient client)
        {
            byte[] stream = new byte[10240];
            int curPos = 0;

            System.Array.Clear(stream, 0, 10240);
            try
            {
                // uniqueid is written before Send, so the length passed is that int's width rather
                // than 0.
                CONVERT_DATA.IntToStream(ref stream, ref curPos, uniqueid);

                if (client.Send(20000, curPos, 21460, stream) == false)
                {
                    throw new System.Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
                }
            }
            catch (System.Exception ex)
            {
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(21460, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Answer with the header and four NOTICE_INFO records.
    /// </summary>
    public class sGAME_ANS_GMS_NOTICE : Interface.AsyncSocketClass
    {
        public byte ack;
        public ushort err;
        public NOTICE_INFO[] notiList;

        public sGAME_ANS_GMS_NOTICE(Interface.AsyncSocketErrorEventHandler handler)
        {
            notiList = new NOTICE_INFO[4];
            for (int i = 0; i < 4; i++)
                notiList[i] = new NOTICE_INFO();

            OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int curPos = 0;
            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref curPos, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref curPos, ref err);
                // Exactly four notices are read regardless of how many the sender filled, so each
                // must be fully present on the wire.
                for (int i = 0; i < 4; i++)
                    notiList[i].ParseByteStream(ref stream, ref curPos);
            }
            catch (System.Exception ex)
            {
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(22475, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Request with no payload that sends code 21461.
    /// </summary>
    public class sGAME_REQ_PVP_ROOM_INFO : Interface.AsyncSocketClass
    {
        public sGAME_REQ_PVP_ROOM_INFO(Interface.AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void MakeByteStream(Interface.CClient client)
        {
            byte[] stream = new byte[10240];
            int curPos = 0;

            System.Array.Clear(stream, 0, 10240);
            try
            {
                if (client.Send(20000, curPos, 21461, stream) == false)
                {
                    throw new System.Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
                }
            }
            catch (System.Exception ex)
            {
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(21461, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Answer giving a tournament index, a channel index and a room index after the header.
    /// </summary>
    public class sGAME_ANS_PVP_ROOM_INFO : Interface.AsyncSocketClass
    {
        public byte ack;
        public ushort err;
        public ushort tournamentIndex;
        public int channelIndex;
        public int roomIndex;

        public sGAME_ANS_PVP_ROOM_INFO(Interface.AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int curPos = 0;
            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref curPos, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref curPos, ref err);
                // tournamentIndex is read as a ushort, while the event-match messages carry
                // Tournament_Index as an int, so the field width differs between them.
                CONVERT_DATA.StreamToUShort(ref stream, ref curPos, ref tournamentIndex);
                CONVERT_DATA.StreamToInt(ref stream, ref curPos, ref channelIndex);
                CONVERT_DATA.StreamToInt(ref stream, ref curPos, ref roomIndex);
            }
            catch (System.Exception ex)
            {
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(22476, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Request carrying one int, networkStatusMs, sent under code 21462.
    /// </summary>
    public class sGAME_REQ_NETWORK_STATUS_UPDATE : Interface.AsyncSocketClass
    {
        public int networkStatusMs;

        public sGAME_REQ_NETWORK_STATUS_UPDATE(Interface.AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void MakeByteStream(Interface.CClient client)
        {
            byte[] stream = new byte[10240];
            int curPos = 0;


            System.Array.Clear(stream, 0, 10240);
            try
            {
                // The value is written unchanged; any unit or range rule is left to the caller.
                CONVERT_DATA.IntToStream(ref stream, ref curPos, networkStatusMs);

                if (client.Send(20000, curPos, 21462, stream) == false)
                {
                    throw new System.Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
                }
            }
            catch (System.Exception ex)
            {
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(21462, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Notice with no ack or err: a player count followed by that many status records.
    /// </summary>
    public class sGAME_NOT_ROOM_PLAYER_NETWORK_STATUS : Interface.AsyncSocketClass
    {
        public byte playerCount;
        public PLAYER_NETWORK_STATUS[] playerNetworkStatus;

        public sGAME_NOT_ROOM_PLAYER_NETWORK_STATUS(Interface.AsyncSocketErrorEventHandler handler)
        {
            // Ten slots are allocated, so this array caps how many records can be parsed.
            playerNetworkStatus = new PLAYER_NETWORK_STATUS[10];
            for (int i = 0; i < 10; i++)
                playerNetworkStatus[i] = new PLAYER_NETWORK_STATUS();

            OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int curPos = 0;
            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref curPos, ref playerCount);

                // Only the first playerCount slots are refilled, and slots past it keep data from
                // an earlier notice. A count above 10 makes indexing throw, which is caught and
                // reported as 23237.
                for (int i = 0; i < playerCount; i++)
                {
                    playerNetworkStatus[i].ParseByteStream(ref stream, ref curPos);
                }
            }
            catch (System.Exception ex)
            {
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(23237, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Request with no payload that sends code 21463.
    /// </summary>
    public class sGAME_REQ_PACKAGE_LIMIT_INFO : Interface.AsyncSocketClass
    {
        public sGAME_REQ_PACKAGE_LIMIT_INFO(Interface.AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void MakeByteStream(Interface.CClient client)
        {
            byte[] stream = new byte[10240];
            int curPos = 0;

            System.Array.Clear(stream, 0, 10240);
            try
            {
                if (client.Send(20000, curPos, 21463, stream) == false)
                {
                    throw new System.Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
                }
            }
            catch (System.Exception ex)
            {
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(21463, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Answer with the header, a count byte and 30 limited-package records.
    /// </summary>
    public class sGAME_ANS_PACKAGE_LIMIT_INFO : Interface.AsyncSocketClass
    {
        public byte ack;
        public ushort err;
        public byte count;
        public LIMIT_PACKAGE_INFO[] limitPackageList;

        public sGAME_ANS_PACKAGE_LIMIT_INFO(Interface.AsyncSocketErrorEventHandler handler)
        {
            limitPackageList = new LIMIT_PACKAGE_INFO[30];
            for (int i = 0; i < 30; i++)
                limitPackageList[i] = new LIMIT_PACKAGE_INFO();

            OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int curPos = 0;
            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref curPos, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref curPos, ref err);
                // count is stored but does not bound the loop below.
                CONVERT_DATA.StreamToByte(ref stream, ref curPos, ref count);

                // All 30 records are parsed whatever count says, so with count 3 the reader still
                // consumes 30 records' worth of bytes.
                for (int i = 0; i < 30; i++)
                    limitPackageList[i].ParseByteStream(ref stream, ref curPos);
            }
            catch (System.Exception ex)
            {
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(22477, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Request carrying one int, shopId, sent under code 21464.
    /// </summary>
    public class sGAME_REQ_PACKAGE_LIMIT_STOCK : Interface.AsyncSocketClass
    {
        public int shopId;

        public sGAME_REQ_PACKAGE_LIMIT_STOCK(Interface.AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void MakeByteStream(Interface.CClient client)
        {
            byte[] stream = new byte[10240];
            int curPos = 0;

            System.Array.Clear(stream, 0, 10240);
            try
            {
                // shopId is the first and only field, so it starts at offset 0 of the buffer.
                CONVERT_DATA.IntToStream(ref stream, ref curPos, shopId);

                if (client.Send(20000, curPos, 21464, stream) == false)
                {
                    throw new System.Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
                }
            }
            catch (System.Exception ex)
            {
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(21464, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Answer with the header and one LIMIT_PACKAGE_INFO, the single-package counterpart of
    /// sGAME_ANS_PACKAGE_LIMIT_INFO.
    /// </summary>
    public class sGAME_ANS_PACKAGE_LIMIT_STOCK : Interface.AsyncSocketClass
    {
        public byte ack;
        public ushort err;
        public LIMIT_PACKAGE_INFO limitPackageInfo;

        public sGAME_ANS_PACKAGE_LIMIT_STOCK(Interface.AsyncSocketErrorEventHandler handler)
        {
            limitPackageInfo = new LIMIT_PACKAGE_INFO();

            OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int curPos = 0;
            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref curPos, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref curPos, ref err);

                // The record is read in place into the object created in the constructor.
                limitPackageInfo.ParseByteStream(ref stream, ref curPos);
            }
            catch (System.Exception ex)
            {
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(22478, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Request with no payload that sends code 21465.
    /// </summary>
    public class sGAME_REQ_PACKAGE_LINK_INFO : Interface.AsyncSocketClass
    {
        public sGAME_REQ_PACKAGE_LINK_INFO(Interface.AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void MakeByteStream(Interface.CClient client)
        {
            byte[] stream = new byte[10240];
            int curPos = 0;

            System.Array.Clear(stream, 0, 10240);
            try
            {
                if (client.Send(20000, curPos, 21465, stream) == false)
                {
                    throw new System.Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
                }
            }
            catch (System.Exception ex)
            {
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(21465, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Answer with the header and one LINK_PACKAGE_INFO record; failures report 22479.
    /// </summary>
    public class sGAME_ANS_PACKAGE_LINK_INFO : Interface.AsyncSocketClass
    {
        public byte ack;
        public ushort err;
        public LINK_PACKAGE_INFO linkInfo;

        public sGAME_ANS_PACKAGE_LINK_INFO(Interface.AsyncSocketErrorEventHandler handler)
        {

            linkInfo = new LINK_PACKAGE_INFO();

            OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int curPos = 0;
            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref curPos, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref curPos, ref err);

                // The record is parsed from the shared cursor right after err.
                linkInfo.ParseByteStream(ref stream, ref curPos);
            }
            catch (System.Exception ex)
            {
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(22479, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Notice listing up to ten gained items as three parallel arrays indexed alike: type, value
    /// and count.
    /// </summary>
    public class sGAME_NOT_LUCKYPACK_GAIN : Interface.AsyncSocketClass
    {
        public byte[] itemType;
        public int[] itemValue;
        public int[] itemCount;

        public sGAME_NOT_LUCKYPACK_GAIN(Interface.AsyncSocketErrorEventHandler handler)
        {
            // The three arrays share index i, so itemType[i], itemValue[i] and itemCount[i]
            // together describe one item.
            itemType = new byte[10];
            itemValue = new int[10];
            itemCount = new int[10];

            System.Array.Clear(itemType, 0, 10);
            System.Array.Clear(itemValue, 0, 10);
            System.Array.Clear(itemCount, 0, 10);

            OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int curPos = 0;
            try
            {
                // The wire order is by column, not by item: all ten types come first, then ten
                // values, then ten counts. Reading item by item would misalign every field after
                // the first.
                for (int i = 0; i < 10; i++)
                    CONVERT_DATA.StreamToByte(ref stream, ref curPos, ref itemType[i]);
                for (int i = 0; i < 10; i++)
                    CONVERT_DATA.StreamToInt(ref stream, ref curPos, ref itemValue[i]);
                for (int i = 0; i < 10; i++)
                    CONVERT_DATA.StreamToInt(ref stream, ref curPos, ref itemCount[i]);
            }
            catch (System.Exception ex)
            {
                // A failed read leaves the arrays partly refilled and reports 23238.
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(23238, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }
}
