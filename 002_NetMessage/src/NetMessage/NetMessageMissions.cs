/*
 * Builds outgoing request packets and decodes incoming answer and notification packets for guild
 * war fight records, league rounds, ranks and rewards, the hole-of-fame screens, icons and item
 * combining. Each request class copies its public fields into a fresh, zeroed 10240-byte buffer
 * through CONVERT_DATA writers. It then passes the buffer, the write cursor and its PROTOCOL id to
 * CClient.Send. Each answer class reads an ack byte and an err ushort, then its payload, in a
 * fixed order with one cursor that starts at zero. Every class adds the constructor's handler to
 * the inherited OnError, and its catch block reports failures through ErrorOccured tagged with
 * that class's protocol id.
 */
using System;
using Interface;

namespace NetMessage
{
    /// <summary>
    /// Request for the own guild's fight record in one war round; the payload is guildWarId
    /// followed by guildWarRound, with nothing else.
    /// </summary>
    public class sGAME_REQ_GUILD_WAR_FIGHT_RECORD_MYGUILD : AsyncSocketClass
    {
        /// <summary>
        /// Neither field is set by the constructor, so both are 0 unless assigned before
        /// MakeByteStream runs.
        /// </summary>
        public int guildWarId;
        public int guildWarRound;

        /// <summary>
        /// Only wires up the error handler; all payload values come from the public fields at send
        /// time.
        /// </summary>
        public sGAME_REQ_GUILD_WAR_FIGHT_RECORD_MYGUILD(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        /// <summary>
        /// Serializes and sends in one call. The fields are read at call time and a new buffer is
        /// built on every call, so the same object can be reused for later requests after changing
        /// its fields.
        /// </summary>
        public void MakeByteStream(CClient client)
        {
            // The buffer length caps what can be written; here only two ints go in, and only the
            // written prefix is meant to be sent, as given by the cursor.
            byte[] tmpbuf = new byte[10240];
            // nChkCount is the write cursor. Every writer takes it by reference, and the value it
            // holds after the last write is passed to Send as the count. A field added here is
            // therefore included without touching the Send call.
            int nChkCount = 0;
            Array.Clear(tmpbuf, 0, 10240);

            try
            {
                // The order of these writes is the wire order, and there are no field tags.
                // Swapping the two lines would exchange the positions of the war id and the round
                // in the packet.
                CONVERT_DATA.IntToStream(ref tmpbuf, ref nChkCount, guildWarId);
                CONVERT_DATA.IntToStream(ref tmpbuf, ref nChkCount, guildWarRound);

                // A false return from Send is turned into an exception. That way a failed send and
                // a failed write leave through the same catch and are reported the same way.
                if (
                    !client.Send(
                        20000,
                        nChkCount,
                        (ushort)PROTOCOL.GAME_REQ_GUILD_WAR_FIGHT_RECORD_MYGUILD,
                        tmpbuf
                    )
                )
                {
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
                }
            }
            catch (Exception ex)
            {
                // Wraps the exception with this request's protocol id and its full text. The catch
                // does not rethrow, so callers learn of a failure only through the handler, never
                // through an exception from MakeByteStream.
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(
                    (ushort)PROTOCOL.GAME_REQ_GUILD_WAR_FIGHT_RECORD_MYGUILD,
                    ex.ToString(),
                    ex
                );
                ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Answer to the own-guild fight record request. It holds a member list and a history list in
    /// fixed-size arrays that are filled at construction, so each parse writes into existing entry
    /// objects instead of allocating new ones.
    /// </summary>
    public class sGAME_ANS_GUILD_WAR_FIGHT_RECORD_MYGUILD : AsyncSocketClass
    {
        public byte ack = 0;
        public ushort err = 0;
        public int memberCount = 0;
        /// <summary>
        /// Fifty is the most member entries this object can hold; memberCount from the stream must
        /// not exceed it.
        /// </summary>
        public GUILDWAR_MY_MEMBER_INFO[] myGuildMemberInfo = new GUILDWAR_MY_MEMBER_INFO[50];
        public int myGuildHistoryCount = 0;
        public GUILDWAR_HISTORY[] myGuildHistory = new GUILDWAR_HISTORY[100];

        /// <summary>
        /// Fills every slot of both arrays before any parse, because ParseByteStream calls a method
        /// on each entry it reaches and a null slot would throw.
        /// </summary>
        public sGAME_ANS_GUILD_WAR_FIGHT_RECORD_MYGUILD(AsyncSocketErrorEventHandler handler)
        {
            int ii;
            for (ii = 0; ii < 50; ii++)
                myGuildMemberInfo[ii] = new GUILDWAR_MY_MEMBER_INFO();
            for (ii = 0; ii < 100; ii++)
                myGuildHistory[ii] = new GUILDWAR_HISTORY();
            OnError += handler;
        }

        /// <summary>
        /// Reads in wire order with one cursor from offset 0: ack, err, memberCount, that many
        /// member entries, myGuildHistoryCount, then that many history entries. Each nested
        /// ParseByteStream shares the cursor by reference, so the history count is found only after
        /// the whole member list has been consumed.
        /// </summary>
        public void ParseByteStream(ref byte[] stream)
        {
            int nChkCount = 0;
            int ii;

            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref nChkCount, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref nChkCount, ref err);
                CONVERT_DATA.StreamToInt(ref stream, ref nChkCount, ref memberCount);
                // For example, a memberCount of 3 parses slots 0, 1 and 2 and leaves slots 3 to 49
                // as they were, so entries from an earlier, longer answer stay in the array;
                // readers must bound by memberCount. A count of 0 or below skips the loop. A count
                // of 51 throws at slot 50, the catch reports it, and fields parsed before that
                // keep their new values.
                for (ii = 0; ii < memberCount; ii++)
                    myGuildMemberInfo[ii].ParseByteStream(ref stream, ref nChkCount);
                // This count is read only after the member list, so its position depends on how
                // many member entries came before it and how much each one consumed.
                CONVERT_DATA.StreamToInt(ref stream, ref nChkCount, ref myGuildHistoryCount);
                // Same bound rule with 100 slots: a count of 100 fills slots 0 to 99, and a count
                // of 101 throws at index 100 and lands in the catch.
                for (ii = 0; ii < myGuildHistoryCount; ii++)
                    myGuildHistory[ii].ParseByteStream(ref stream, ref nChkCount);
            }
            catch (Exception ex)
            {
                // The error carries the answer's protocol id, not the request's, so a handler can
                // tell a parse failure from a send failure.
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(
                    (ushort)PROTOCOL.GAME_ANS_GUILD_WAR_FIGHT_RECORD_MYGUILD,
                    ex.ToString(),
                    ex
                );
                ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Request for the opponent's fight record. It uses the same two-int payload, in the same
    /// order, as the own-guild request; only the PROTOCOL id passed to Send and to the error
    /// differs.
    /// </summary>
    public class sGAME_REQ_GUILD_WAR_FIGHT_RECORD_OPPONENT : AsyncSocketClass
    {
        public int guildWarId;
        public int guildWarRound;

        public sGAME_REQ_GUILD_WAR_FIGHT_RECORD_OPPONENT(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        /// <summary>
        /// Both values are read at call time and are 0 if never assigned.
        /// </summary>
        public void MakeByteStream(CClient client)
        {
            byte[] tmpbuf = new byte[10240];
            int nChkCount = 0;
            Array.Clear(tmpbuf, 0, 10240);

            try
            {
                // guildWarId must stay ahead of guildWarRound to keep the positional layout.
                CONVERT_DATA.IntToStream(ref tmpbuf, ref nChkCount, guildWarId);
                CONVERT_DATA.IntToStream(ref tmpbuf, ref nChkCount, guildWarRound);

                if (
                    !client.Send(
                        20000,
                        nChkCount,
                        (ushort)PROTOCOL.GAME_REQ_GUILD_WAR_FIGHT_RECORD_OPPONENT,
                        tmpbuf
                    )
                )
                {
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
                }
            }
            catch (Exception ex)
            {
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(
                    (ushort)PROTOCOL.GAME_REQ_GUILD_WAR_FIGHT_RECORD_OPPONENT,
                    ex.ToString(),
                    ex
                );
                ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Answer to the opponent record request: one opponent guild block followed by two counted
    /// lists, with 50 and 100 slots.
    /// </summary>
    public class sGAME_ANS_GUILD_WAR_FIGHT_RECORD_OPPONENT : AsyncSocketClass
    {
        public byte ack = 0;
        public ushort err = 0;
        /// <summary>
        /// Created once and overwritten in place by each parse, so a reader holding this reference
        /// sees the newest values.
        /// </summary>
        public GUILDWAR_OPPONENT_INFO oppnentGuildInfo = new GUILDWAR_OPPONENT_INFO();
        public int opponentCount = 0;
        /// <summary>
        /// Fifty fight-info slots; opponentCount must not exceed this.
        /// </summary>
        public GUILDWAR_OPPONENT_FIGHT_INFO[] opponentMemberInfo = new GUILDWAR_OPPONENT_FIGHT_INFO[50];
        public int opponentHistoryCount = 0;
        public GUILDWAR_HISTORY[] oppnentHistory = new GUILDWAR_HISTORY[100];

        /// <summary>
        /// Fills every slot before parsing, since the loops call ParseByteStream on existing
        /// entries.
        /// </summary>
        public sGAME_ANS_GUILD_WAR_FIGHT_RECORD_OPPONENT(AsyncSocketErrorEventHandler handler)
        {
            int ii;
            for (ii = 0; ii < 50; ii++)
                opponentMemberInfo[ii] = new GUILDWAR_OPPONENT_FIGHT_INFO();
            for (ii = 0; ii < 100; ii++)
                oppnentHistory[ii] = new GUILDWAR_HISTORY();
            OnError += handler;
        }

        /// <summary>
        /// Wire order: ack, err, the opponent guild block, opponentCount and that many fight
        /// entries, then opponentHistoryCount and that many history entries.
        /// </summary>
        public void ParseByteStream(ref byte[] stream)
        {
            int nChkCount = 0;
            int ii;

            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref nChkCount, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref nChkCount, ref err);
                // The guild block has no length in front of it. Its size is whatever its own
                // ParseByteStream consumes, and opponentCount is read wherever that leaves the
                // shared cursor.
                oppnentGuildInfo.ParseByteStream(ref stream, ref nChkCount);
                CONVERT_DATA.StreamToInt(ref stream, ref nChkCount, ref opponentCount);
                // An opponentCount of 50 fills every slot, while 51 throws at index 50 and is
                // reported by the catch. Slots past the count keep values from an earlier parse.
                for (ii = 0; ii < opponentCount; ii++)
                    opponentMemberInfo[ii].ParseByteStream(ref stream, ref nChkCount);
                CONVERT_DATA.StreamToInt(ref stream, ref nChkCount, ref opponentHistoryCount);
                // A history count above 100 throws at index 100; counts of zero or below read
                // nothing.
                for (ii = 0; ii < opponentHistoryCount; ii++)
                    oppnentHistory[ii].ParseByteStream(ref stream, ref nChkCount);
            }
            catch (Exception ex)
            {
                // Reported under the answer's protocol id, so a handler can tell it apart from a
                // failure of the matching request.
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(
                    (ushort)PROTOCOL.GAME_ANS_GUILD_WAR_FIGHT_RECORD_OPPONENT,
                    ex.ToString(),
                    ex
                );
                ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Request with no payload: nothing is written, so nChkCount stays 0. Send receives a count of
    /// zero together with the cleared buffer, and only the protocol id identifies what is asked.
    /// </summary>
    public class sGAME_REQ_GUILD_WAR_RECORD : AsyncSocketClass
    {
        public sGAME_REQ_GUILD_WAR_RECORD(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        /// <summary>
        /// Has no fields to set beforehand, so it can be called any time after construction.
        /// </summary>
        public void MakeByteStream(CClient client)
        {
            byte[] tmpbuf = new byte[10240];
            int nChkCount = 0;
            Array.Clear(tmpbuf, 0, 10240);

            try
            {
                // Send is called even with an empty body, and a false result still goes through
                // the catch.
                if (
                    !client.Send(
                        20000,
                        nChkCount,
                        (ushort)PROTOCOL.GAME_REQ_GUILD_WAR_RECORD,
                        tmpbuf
                    )
                )
                {
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
                }
            }
            catch (Exception ex)
            {
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(
                    (ushort)PROTOCOL.GAME_REQ_GUILD_WAR_RECORD,
                    ex.ToString(),
                    ex
                );
                ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Answer listing guild war records, with sixteen preallocated slots.
    /// </summary>
    public class sGAME_ANS_GUILD_WAR_RECORD : AsyncSocketClass
    {
        public byte ack = 0;
        public ushort err = 0;
        public int recordCount = 0;
        public GUILDWAR_RECORD[] guildWarRecord = new GUILDWAR_RECORD[16];

        /// <summary>
        /// Every slot is filled before use, because parsing writes into existing record objects.
        /// </summary>
        public sGAME_ANS_GUILD_WAR_RECORD(AsyncSocketErrorEventHandler handler)
        {
            int ii;
            for (ii = 0; ii < 16; ii++)
                guildWarRecord[ii] = new GUILDWAR_RECORD();
            OnError += handler;
        }

        /// <summary>
        /// Reads ack, err, recordCount, then that many records, all from one cursor that starts at
        /// zero.
        /// </summary>
        public void ParseByteStream(ref byte[] stream)
        {
            int nChkCount = 0;
            int ii;

            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref nChkCount, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref nChkCount, ref err);
                CONVERT_DATA.StreamToInt(ref stream, ref nChkCount, ref recordCount);
                // A recordCount of 16 fills every slot, while 17 throws at index 16 and the catch
                // reports it. Records past the count keep earlier values, so readers must stop at
                // recordCount.
                for (ii = 0; ii < recordCount; ii++)
                    guildWarRecord[ii].ParseByteStream(ref stream, ref nChkCount);
            }
            catch (Exception ex)
            {
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(
                    (ushort)PROTOCOL.GAME_ANS_GUILD_WAR_RECORD,
                    ex.ToString(),
                    ex
                );
                ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// League round request: the payload is leagueGrade then guildWarRound, in that order.
    /// </summary>
    public class sGAME_REQ_GUILD_WAR_LEAGUE_ROUND_INFO : AsyncSocketClass
    {
        public int leagueGrade;
        public int guildWarRound;

        public sGAME_REQ_GUILD_WAR_LEAGUE_ROUND_INFO(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void MakeByteStream(CClient client)
        {
            byte[] tmpbuf = new byte[10240];
            int nChkCount = 0;
            Array.Clear(tmpbuf, 0, 10240);

            try
            {
                // The grade is written before the round; the receiving side depends on this
                // position.
                CONVERT_DATA.IntToStream(ref tmpbuf, ref nChkCount, leagueGrade);
                CONVERT_DATA.IntToStream(ref tmpbuf, ref nChkCount, guildWarRound);

                if (
                    !client.Send(
                        20000,
                        nChkCount,
                        (ushort)PROTOCOL.GAME_REQ_GUILD_WAR_LEAGUE_ROUND_INFO,
                        tmpbuf
                    )
                )
                {
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
                }
            }
            catch (Exception ex)
            {
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(
                    (ushort)PROTOCOL.GAME_REQ_GUILD_WAR_LEAGUE_ROUND_INFO,
                    ex.ToString(),
                    ex
                );
                ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Answer with the round number and up to five round entries.
    /// </summary>
    public class sGAME_ANS_GUILD_WAR_LEAGUE_ROUND_INFO : AsyncSocketClass
    {
        public byte ack = 0;
        public ushort err = 0;
        /// <summary>
        /// The round is taken from the answer rather than copied from the request, so it reflects
        /// what came back.
        /// </summary>
        public int guildWarRound = 0;
        public int listCount = 0;
        public GUILD_LEAGUE_ROUND_INFO[] roundInfo = new GUILD_LEAGUE_ROUND_INFO[5];

        public sGAME_ANS_GUILD_WAR_LEAGUE_ROUND_INFO(AsyncSocketErrorEventHandler handler)
        {
            int ii;
            // Five slots, filled so that the parse loop always finds an object.
            for (ii = 0; ii < 5; ii++)
                roundInfo[ii] = new GUILD_LEAGUE_ROUND_INFO();
            OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int nChkCount = 0;
            int ii;

            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref nChkCount, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref nChkCount, ref err);
                // guildWarRound is read before listCount, so the list count sits after it in the
                // stream.
                CONVERT_DATA.StreamToInt(ref stream, ref nChkCount, ref guildWarRound);
                CONVERT_DATA.StreamToInt(ref stream, ref nChkCount, ref listCount);
                // A listCount of 5 fills every slot, while 6 throws at index 5 and is reported; a
                // count of 0 leaves all five entries unchanged.
                for (ii = 0; ii < listCount; ii++)
                    roundInfo[ii].ParseByteStream(ref stream, ref nChkCount);
            }
            catch (Exception ex)
            {
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(
                    (ushort)PROTOCOL.GAME_ANS_GUILD_WAR_LEAGUE_ROUND_INFO,
                    ex.ToString(),
                    ex
                );
                ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// League rank request whose only payload is leagueGrade.
    /// </summary>
    public class sGAME_REQ_GUILD_WAR_LEAGUE_RANK : AsyncSocketClass
    {
        public int leagueGrade;

        public sGAME_REQ_GUILD_WAR_LEAGUE_RANK(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void MakeByteStream(CClient client)
        {
            byte[] tmpbuf = new byte[10240];
            int nChkCount = 0;
            Array.Clear(tmpbuf, 0, 10240);

            try
            {
                // A single int forms the whole body, so the count passed to Send is whatever this
                // one write leaves in nChkCount.
                CONVERT_DATA.IntToStream(ref tmpbuf, ref nChkCount, leagueGrade);

                if (
                    !client.Send(
                        20000,
                        nChkCount,
                        (ushort)PROTOCOL.GAME_REQ_GUILD_WAR_LEAGUE_RANK,
                        tmpbuf
                    )
                )
                {
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
                }
            }
            catch (Exception ex)
            {
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(
                    (ushort)PROTOCOL.GAME_REQ_GUILD_WAR_LEAGUE_RANK,
                    ex.ToString(),
                    ex
                );
                ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Answer with up to ten rank entries held in preallocated slots.
    /// </summary>
    public class sGAME_ANS_GUILD_WAR_LEAGUE_RANK : AsyncSocketClass
    {
        public byte ack = 0;
        public ushort err = 0;
        public int listCount = 0;
        public GUILD_LEAGUE_RANK[] guildLeagueRank = new GUILD_LEAGUE_RANK[10];

        public sGAME_ANS_GUILD_WAR_LEAGUE_RANK(AsyncSocketErrorEventHandler handler)
        {
            int ii;
            for (ii = 0; ii < 10; ii++)
                guildLeagueRank[ii] = new GUILD_LEAGUE_RANK();
            OnError += handler;
        }

        /// <summary>
        /// Reads ack, err and listCount, then that many rank entries through the shared cursor.
        /// </summary>
        public void ParseByteStream(ref byte[] stream)
        {
            int nChkCount = 0;
            int ii;

            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref nChkCount, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref nChkCount, ref err);
                CONVERT_DATA.StreamToInt(ref stream, ref nChkCount, ref listCount);
                // A listCount of 10 fills every slot, while 11 throws at index 10 and lands in the
                // catch. Entries past the count are not cleared.
                for (ii = 0; ii < listCount; ii++)
                    guildLeagueRank[ii].ParseByteStream(ref stream, ref nChkCount);
            }
            catch (Exception ex)
            {
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(
                    (ushort)PROTOCOL.GAME_ANS_GUILD_WAR_LEAGUE_RANK,
                    ex.ToString(),
                    ex
                );
                ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// League reward request with no payload; it sends an empty body under its protocol id.
    /// </summary>
    public class sGAME_REQ_GUILD_WAR_LEAGUE_REWARD : AsyncSocketClass
    {
        public sGAME_REQ_GUILD_WAR_LEAGUE_REWARD(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void MakeByteStream(CClient client)
        {
            byte[] tmpbuf = new byte[10240];
            int nChkCount = 0;
            Array.Clear(tmpbuf, 0, 10240);

            try
            {
                if (
                    !client.Send(
                        20000,
                        nChkCount,
                        (ushort)PROTOCOL.GAME_REQ_GUILD_WAR_LEAGUE_REWARD,
                        tmpbuf
                    )
                )
                {
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
                }
            }
            catch (Exception ex)
            {
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(
                    (ushort)PROTOCOL.GAME_REQ_GUILD_WAR_LEAGUE_REWARD,
                    ex.ToString(),
                    ex
                );
                ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Answer with a fixed layout and no lists: five ints after ack and err. With no arrays, the
    /// constructor only adds the handler.
    /// </summary>
    public class sGAME_ANS_GUILD_WAR_LEAGUE_REWARD : AsyncSocketClass
    {
        public byte ack = 0;
        public ushort err = 0;
        public int leagueGrade = 0;
        public int rank = 0;
        public int winCount = 0;
        public int loseCount = 0;
        public int drawCount = 0;

        public sGAME_ANS_GUILD_WAR_LEAGUE_REWARD(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        /// <summary>
        /// A failure partway through leaves the earlier fields updated and the later ones at their
        /// previous values, since nothing is reset first.
        /// </summary>
        public void ParseByteStream(ref byte[] stream)
        {
            int nChkCount = 0;

            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref nChkCount, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref nChkCount, ref err);
                // The order is leagueGrade, rank, winCount, loseCount, drawCount. Reordering these
                // lines would put, for example, rank's value into winCount, with no error raised.
                CONVERT_DATA.StreamToInt(ref stream, ref nChkCount, ref leagueGrade);
                CONVERT_DATA.StreamToInt(ref stream, ref nChkCount, ref rank);
                CONVERT_DATA.StreamToInt(ref stream, ref nChkCount, ref winCount);
                CONVERT_DATA.StreamToInt(ref stream, ref nChkCount, ref loseCount);
                CONVERT_DATA.StreamToInt(ref stream, ref nChkCount, ref drawCount);
            }
            catch (Exception ex)
            {
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(
                    (ushort)PROTOCOL.GAME_ANS_GUILD_WAR_LEAGUE_REWARD,
                    ex.ToString(),
                    ex
                );
                ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Request for the caller's own hole-of-fame data; it has no payload.
    /// </summary>
    public class sGAME_REQ_HOLE_OF_FAME_MY_DATA : AsyncSocketClass
    {
        public sGAME_REQ_HOLE_OF_FAME_MY_DATA(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void MakeByteStream(CClient client)
        {
            byte[] tmpbuf = new byte[10240];
            int nChkCount = 0;
            Array.Clear(tmpbuf, 0, 10240);

            try
            {
                if (
                    !client.Send(
                        20000,
                        nChkCount,
                        (ushort)PROTOCOL.GAME_REQ_HOLE_OF_FAME_MY_DATA,
                        tmpbuf
                    )
                )
                {
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
                }
            }
            catch (Exception ex)
            {
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(
                    (ushort)PROTOCOL.GAME_REQ_HOLE_OF_FAME_MY_DATA,
                    ex.ToString(),
                    ex
                );
                ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Answer holding one HOLE_OF_FAME_DATA block, created once and overwritten in place on each
    /// parse.
    /// </summary>
    public class sGAME_ANS_HOLE_OF_FAME_MY_DATA : AsyncSocketClass
    {
        public byte ack = 0;
        public ushort err = 0;
        public HOLE_OF_FAME_DATA holoOfFameData = new HOLE_OF_FAME_DATA();

        public sGAME_ANS_HOLE_OF_FAME_MY_DATA(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int nChkCount = 0;

            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref nChkCount, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref nChkCount, ref err);
                // The block's length is set by its own parser; nothing else is read after it.
                holoOfFameData.ParseByteStream(ref stream, ref nChkCount);
            }
            catch (Exception ex)
            {
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(
                    (ushort)PROTOCOL.GAME_ANS_HOLE_OF_FAME_MY_DATA,
                    ex.ToString(),
                    ex
                );
                ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Member list request that carries only reqSequence.
    /// </summary>
    public class sGAME_REQ_HOLE_OF_FAME_MEMBER_LIST : AsyncSocketClass
    {
        public int reqSequence;

        public sGAME_REQ_HOLE_OF_FAME_MEMBER_LIST(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void MakeByteStream(CClient client)
        {
            byte[] tmpbuf = new byte[10240];
            int nChkCount = 0;
            Array.Clear(tmpbuf, 0, 10240);

            try
            {
                // reqSequence is the only field written, so the body is one int long.
                CONVERT_DATA.IntToStream(ref tmpbuf, ref nChkCount, reqSequence);

                if (
                    !client.Send(
                        20000,
                        nChkCount,
                        (ushort)PROTOCOL.GAME_REQ_HOLE_OF_FAME_MEMBER_LIST,
                        tmpbuf
                    )
                )
                {
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
                }
            }
            catch (Exception ex)
            {
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(
                    (ushort)PROTOCOL.GAME_REQ_HOLE_OF_FAME_MEMBER_LIST,
                    ex.ToString(),
                    ex
                );
                ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Answer with a page of up to ten members, the echoed sequence and a total count.
    /// </summary>
    public class sGAME_ANS_HOLE_OF_FAME_MEMBER_LIST : AsyncSocketClass
    {
        public byte ack = 0;
        public ushort err = 0;
        public int reqSequence = 0;
        public int memberCount = 0;
        public int listTotalCount = 0;
        public HOLE_OF_FAME_MEMBER[] holeOfFameMembers = new HOLE_OF_FAME_MEMBER[10];

        public sGAME_ANS_HOLE_OF_FAME_MEMBER_LIST(AsyncSocketErrorEventHandler handler)
        {
            int ii;
            // Fills all ten slots so that the parse loop can call into each one.
            for (ii = 0; ii < 10; ii++)
                holeOfFameMembers[ii] = new HOLE_OF_FAME_MEMBER();
            OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int nChkCount = 0;
            int ii;

            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref nChkCount, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref nChkCount, ref err);
                // The answer carries its own reqSequence. Nothing here compares it with the value
                // that was sent; that is left to the caller.
                CONVERT_DATA.StreamToInt(ref stream, ref nChkCount, ref reqSequence);
                CONVERT_DATA.StreamToInt(ref stream, ref nChkCount, ref memberCount);
                // listTotalCount is stored but does not bound the loop; only memberCount does. For
                // example, a memberCount of 4 with a listTotalCount of 37 parses four entries.
                CONVERT_DATA.StreamToInt(ref stream, ref nChkCount, ref listTotalCount);
                // A memberCount above 10 throws at index 10 and is reported by the catch, and
                // entries past the count keep old data.
                for (ii = 0; ii < memberCount; ii++)
                    holeOfFameMembers[ii].ParseByteStream(ref stream, ref nChkCount);
            }
            catch (Exception ex)
            {
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(
                    (ushort)PROTOCOL.GAME_ANS_HOLE_OF_FAME_MEMBER_LIST,
                    ex.ToString(),
                    ex
                );
                ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Member detail request keyed by a long hubUniqueId.
    /// </summary>
    public class sGAME_REQ_HOLE_OF_FAME_MEMBER_DETAIL : AsyncSocketClass
    {
        public long hubUniqueId;

        public sGAME_REQ_HOLE_OF_FAME_MEMBER_DETAIL(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void MakeByteStream(CClient client)
        {
            byte[] tmpbuf = new byte[10240];
            int nChkCount = 0;
            Array.Clear(tmpbuf, 0, 10240);

            try
            {
                // LongToStream is used because the field is a long; the writer must match the
                // field's type, or the written width would not match what is expected at this
                // position.
                CONVERT_DATA.LongToStream(ref tmpbuf, ref nChkCount, hubUniqueId);

                if (
                    !client.Send(
                        20000,
                        nChkCount,
                        (ushort)PROTOCOL.GAME_REQ_HOLE_OF_FAME_MEMBER_DETAIL,
                        tmpbuf
                    )
                )
                {
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
                }
            }
            catch (Exception ex)
            {
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(
                    (ushort)PROTOCOL.GAME_REQ_HOLE_OF_FAME_MEMBER_DETAIL,
                    ex.ToString(),
                    ex
                );
                ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Answer with two blocks in sequence: the member detail block, then a HOLE_OF_FAME_DATA block.
    /// Both are created once and reused.
    /// </summary>
    public class sGAME_ANS_HOLE_OF_FAME_MEMBER_DETAIL : AsyncSocketClass
    {
        public byte ack = 0;
        public ushort err = 0;
        public HOLE_OF_FAME_MEMBER_DETAIL holeOfFameMemberDetail = new HOLE_OF_FAME_MEMBER_DETAIL();
        public HOLE_OF_FAME_DATA holeOfFameData = new HOLE_OF_FAME_DATA();

        public sGAME_ANS_HOLE_OF_FAME_MEMBER_DETAIL(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int nChkCount = 0;

            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref nChkCount, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref nChkCount, ref err);
                // The detail block is read first, and the data block starts where it ends on the
                // shared cursor; swapping these two calls would misread both.
                holeOfFameMemberDetail.ParseByteStream(ref stream, ref nChkCount);
                holeOfFameData.ParseByteStream(ref stream, ref nChkCount);
            }
            catch (Exception ex)
            {
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(
                    (ushort)PROTOCOL.GAME_ANS_HOLE_OF_FAME_MEMBER_DETAIL,
                    ex.ToString(),
                    ex
                );
                ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Hole-of-fame reward request with no payload.
    /// </summary>
    public class sGAME_REQ_HOLE_OF_FAME_REWARD : AsyncSocketClass
    {
        public sGAME_REQ_HOLE_OF_FAME_REWARD(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void MakeByteStream(CClient client)
        {
            byte[] tmpbuf = new byte[10240];
            int nChkCount = 0;
            Array.Clear(tmpbuf, 0, 10240);

            try
            {
                if (
                    !client.Send(
                        20000,
                        nChkCount,
                        (ushort)PROTOCOL.GAME_REQ_HOLE_OF_FAME_REWARD,
                        tmpbuf
                    )
                )
                {
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
                }
            }
            catch (Exception ex)
            {
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(
                    (ushort)PROTOCOL.GAME_REQ_HOLE_OF_FAME_REWARD,
                    ex.ToString(),
                    ex
                );
                ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Reward answer that carries only ack and err.
    /// </summary>
    public class sGAME_ANS_HOLE_OF_FAME_REWARD : AsyncSocketClass
    {
        public byte ack = 0;
        public ushort err = 0;

        public sGAME_ANS_HOLE_OF_FAME_REWARD(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int nChkCount = 0;

            try
            {
                // Only these two fields exist, so the parse ends after the err value.
                CONVERT_DATA.StreamToByte(ref stream, ref nChkCount, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref nChkCount, ref err);
            }
            catch (Exception ex)
            {
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(
                    (ushort)PROTOCOL.GAME_ANS_HOLE_OF_FAME_REWARD,
                    ex.ToString(),
                    ex
                );
                ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Notification class that has no fields.
    /// </summary>
    public class sGAME_NOT_HOLE_OF_FAME_REWARD : AsyncSocketClass
    {
        public sGAME_NOT_HOLE_OF_FAME_REWARD(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        /// <summary>
        /// Nothing is read from the stream and no state changes; a call simply returns.
        /// </summary>
        public void ParseByteStream(ref byte[] stream)
        {
            try
            {
            }
            catch (Exception ex)
            {
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(
                    (ushort)PROTOCOL.GAME_NOT_HOLE_OF_FAME_REWARD,
                    ex.ToString(),
                    ex
                );
                ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Icon info request with no payload.
    /// </summary>
    public class sGAME_REQ_ICON_INFO : AsyncSocketClass
    {
        public sGAME_REQ_ICON_INFO(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void MakeByteStream(CClient client)
        {
            byte[] tmpbuf = new byte[10240];
            int nChkCount = 0;
            Array.Clear(tmpbuf, 0, 10240);

            try
            {
                if (
                    !client.Send(
                        20000,
                        nChkCount,
                        (ushort)PROTOCOL.GAME_REQ_ICON_INFO,
                        tmpbuf
                    )
                )
                {
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
                }
            }
            catch (Exception ex)
            {
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(
                    (ushort)PROTOCOL.GAME_REQ_ICON_INFO,
                    ex.ToString(),
                    ex
                );
                ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Answer with up to three icon ids and the count of ids that are valid.
    /// </summary>
    public class sGAME_ANS_ICON_INFO : AsyncSocketClass
    {
        public byte ack = 0;
        public ushort err = 0;
        public int iconCount = 0;
        public int[] iconId = new int[3];

        public sGAME_ANS_ICON_INFO(AsyncSocketErrorEventHandler handler)
        {
            // Zeroes iconId at construction. Later parses do not clear it, so slots past iconCount
            // keep ids from an earlier answer.
            Array.Clear(iconId, 0, 3);
            OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int nChkCount = 0;
            int ii;

            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref nChkCount, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref nChkCount, ref err);
                CONVERT_DATA.StreamToInt(ref stream, ref nChkCount, ref iconCount);
                // Each id is read straight into its array slot by reference. An iconCount of 3
                // fills every slot, while 4 throws at index 3 and is reported.
                for (ii = 0; ii < iconCount; ii++)
                    CONVERT_DATA.StreamToInt(ref stream, ref nChkCount, ref iconId[ii]);
            }
            catch (Exception ex)
            {
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(
                    (ushort)PROTOCOL.GAME_ANS_ICON_INFO,
                    ex.ToString(),
                    ex
                );
                ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Request to equip the icon given by iconId.
    /// </summary>
    public class sGAME_REQ_ICON_EQUIP : AsyncSocketClass
    {
        public int iconId;

        public sGAME_REQ_ICON_EQUIP(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void MakeByteStream(CClient client)
        {
            byte[] tmpbuf = new byte[10240];
            int nChkCount = 0;
            Array.Clear(tmpbuf, 0, 10240);

            try
            {
                // The only field written, so the body is one int.
                CONVERT_DATA.IntToStream(ref tmpbuf, ref nChkCount, iconId);

                if (
                    !client.Send(
                        20000,
                        nChkCount,
                        (ushort)PROTOCOL.GAME_REQ_ICON_EQUIP,
                        tmpbuf
                    )
                )
                {
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
                }
            }
            catch (Exception ex)
            {
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(
                    (ushort)PROTOCOL.GAME_REQ_ICON_EQUIP,
                    ex.ToString(),
                    ex
                );
                ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Equip answer that returns an iconId after ack and err.
    /// </summary>
    public class sGAME_ANS_ICON_EQUIP : AsyncSocketClass
    {
        public byte ack = 0;
        public ushort err = 0;
        public int iconId = 0;

        public sGAME_ANS_ICON_EQUIP(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int nChkCount = 0;

            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref nChkCount, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref nChkCount, ref err);
                CONVERT_DATA.StreamToInt(ref stream, ref nChkCount, ref iconId);
            }
            catch (Exception ex)
            {
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(
                    (ushort)PROTOCOL.GAME_ANS_ICON_EQUIP,
                    ex.ToString(),
                    ex
                );
                ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Notification that carries one icon id with no ack or err in front of it.
    /// </summary>
    public class sGAME_NOT_ICON_GAIN : AsyncSocketClass
    {
        public int iconId = 0;

        public sGAME_NOT_ICON_GAIN(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int nChkCount = 0;

            try
            {
                // Unlike the answers, no ack or err precedes this int, so it is read from offset
                // 0.
                CONVERT_DATA.StreamToInt(ref stream, ref nChkCount, ref iconId);
            }
            catch (Exception ex)
            {
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(
                    (ushort)PROTOCOL.GAME_NOT_ICON_GAIN,
                    ex.ToString(),
                    ex
                );
                ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Item combine request with two material slots, each given by a type and an index, plus one
    /// sub-item index.
    /// </summary>
    public class sGAME_REQ_ITEM_COMBINE : AsyncSocketClass
    {
        public byte[] materialType = new byte[2];
        public sbyte[] materialIndex = new sbyte[2];
        public sbyte subItemIndex = 0;

        /// <summary>
        /// Zeroes both arrays; callers fill slots 0 and 1 before sending, and both slots are always
        /// sent.
        /// </summary>
        public sGAME_REQ_ITEM_COMBINE(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
            Array.Clear(materialType, 0, 2);
            Array.Clear(materialIndex, 0, 2);
        }

        public void MakeByteStream(CClient client)
        {
            byte[] tmpbuf = new byte[10240];
            int nChkCount = 0;
            Array.Clear(tmpbuf, 0, 10240);

            try
            {
                // The counts of 2 match the array lengths. The layout is both types, then both
                // indexes, then subItemIndex, so the two material slots are not interleaved.
                CONVERT_DATA.MultiByteToStream(
                    ref tmpbuf,
                    ref nChkCount,
                    materialType,
                    2
                );
                CONVERT_DATA.MultiSByteToStream(
                    ref tmpbuf,
                    ref nChkCount,
                    materialIndex,
                    2
                );
                // The sub-item index goes last in the packet.
                CONVERT_DATA.SByteToStream(ref tmpbuf, ref nChkCount, subItemIndex);

                if (
                    !client.Send(
                        20000,
                        nChkCount,
                        (ushort)PROTOCOL.GAME_REQ_ITEM_COMBINE,
                        tmpbuf
                    )
                )
                {
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
                }
            }
            catch (Exception ex)
            {
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(
                    (ushort)PROTOCOL.GAME_REQ_ITEM_COMBINE,
                    ex.ToString(),
                    ex
                );
                ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Combine answer with a fixed layout and no count fields; every array has two slots that are
    /// filled on each parse.
    /// </summary>
    public class sGAME_ANS_ITEM_COMBINE : AsyncSocketClass
    {
        public byte ack = 0;
        public ushort err = 0;
        public int[] costValue = new int[2];
        public int[] remainPaidMoney = new int[2];
        public byte combinedItemType = 0;
        public EQUIPITEM equipItem = new EQUIPITEM();
        public sbyte subItemIndex = 0;
        public ushort subItemRestCount = 0;
        public sbyte[] materialIndex = new sbyte[2];
        public ushort[] materialRestCount = new ushort[2];

        /// <summary>
        /// The arrays hold value types and start at zero from their initializers, so no fill loop
        /// is needed. equipItem is created once by its field initializer.
        /// </summary>
        public sGAME_ANS_ITEM_COMBINE(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int nChkCount = 0;
            int ii;

            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref nChkCount, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref nChkCount, ref err);
                // The layout is two costs, two remaining paid amounts, the combined type, an
                // EQUIPITEM block, the sub-item index and rest count, two material indexes, then
                // two material rest counts. Each loop reads exactly two values regardless of the
                // data.
                for (ii = 0; ii < 2; ii ++)
                    CONVERT_DATA.StreamToInt(ref stream, ref nChkCount, ref costValue[ii]);
                for (ii = 0; ii < 2; ii++)
                    CONVERT_DATA.StreamToInt(ref stream, ref nChkCount, ref remainPaidMoney[ii]);
                CONVERT_DATA.StreamToByte(ref stream, ref nChkCount, ref combinedItemType);
                // The EQUIPITEM block's length is whatever its parser consumes, and every field
                // after it is read from where that block leaves the cursor.
                equipItem.ParseByteStream(ref stream, ref nChkCount);
                CONVERT_DATA.StreamToSByte(ref stream, ref nChkCount, ref subItemIndex);
                CONVERT_DATA.StreamToUShort(ref stream, ref nChkCount, ref subItemRestCount);
                // Material indexes and rest counts come as two separate runs, not as pairs: index
                // 0, index 1, count 0, count 1.
                for (ii = 0; ii < 2; ii ++)
                    CONVERT_DATA.StreamToSByte(ref stream, ref nChkCount, ref materialIndex[ii]);
                for (ii = 0; ii < 2; ii ++)
                    CONVERT_DATA.StreamToUShort(ref stream, ref nChkCount, ref materialRestCount[ii]);
            }
            catch (Exception ex)
            {
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(
                    (ushort)PROTOCOL.GAME_ANS_ITEM_COMBINE,
                    ex.ToString(),
                    ex
                );
                ErrorOccured(e);
            }
        }
    }
}
