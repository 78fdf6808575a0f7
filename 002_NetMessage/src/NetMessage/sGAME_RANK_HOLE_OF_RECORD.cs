/*
 * Defines the game-server messages for the hole-of-record ranking: each request class writes its
 * fields into a zeroed 10240-byte buffer and passes the written length and its protocol id to
 * client.Send. Each answer class reads from offset 0 an ack byte, an err ushort, and then its
 * payload, handing the same cursor to the HOLE_OF_RECORD, HOLE_OF_RECORD_MEMBER or
 * HOLE_OF_RECORD_MEMBER_DETAIL parsers. Read order must match the server's byte layout exactly.
 * Exceptions from building, sending or parsing go to ErrorOccured with the message's protocol id,
 * which reaches the handlers each constructor adds to OnError.
 */
using System;
using Interface;

namespace NetMessage
{
    //SSGameRank
    public enum eHOLE_OF_RECORD
    {
        /// <summary>
        /// Each member is an index into the per-kind arrays below, starting at 0 and counting up by
        /// one.
        /// </summary>
        HOLE_OF_RECORD_HOLE_IN_ONE = 0,
        HOLE_OF_RECORD_ALBATROSS,
        HOLE_OF_RECORD_EAGLE,
        HOLE_OF_RECORD_HOLE_COUNT,
        HOLE_OF_RECORD_SCORE_SUM,
        HOLE_OF_RECORD_MAX_DISTANCE,
        HOLE_OF_RECORD_MAX_CHIP_IN,
        HOLE_OF_RECORD_MAX_PUTTING,
        /// <summary>
        /// HOLE_OF_RECORD_MAX is not a record kind but the count, 8, which sizes recordData and
        /// holeOfRecordMembers and sets how many values are parsed; adding a kind before it changes
        /// the expected wire layout of both answers.
        /// </summary>
        HOLE_OF_RECORD_MAX,
    };

    /// <summary>
    /// Holds one float value per record kind, where recordData[i] belongs to the eHOLE_OF_RECORD
    /// member with value i.
    /// </summary>
    public class HOLE_OF_RECORD
    {
        public float[] recordData;              //홀오브레코드 값

        public HOLE_OF_RECORD()
        {
            recordData = new float[(int)eHOLE_OF_RECORD.HOLE_OF_RECORD_MAX];
        }

        /// <summary>
        /// Reads exactly 8 floats back to back into recordData in enum order; pos is shared by ref
        /// so the caller's cursor continues past this block.
        /// </summary>
        public void ParseByteStream(ref byte[] stream, ref int pos)
        {
            int i = 0;
            for (i = 0; i < (int)eHOLE_OF_RECORD.HOLE_OF_RECORD_MAX; ++i)
            {
                CONVERT_DATA.StreamToFloat(ref stream, ref pos, ref recordData[i]);
            }
        }
    }

    /// <summary>
    /// One ranking entry as the server sends it in the member-list answer.
    /// </summary>
    public class HOLE_OF_RECORD_MEMBER
    {
        public long hubUniqueid;
        public char[] loginId;
        public byte recordType;
        public float record;
        public int iconId;

        public HOLE_OF_RECORD_MEMBER()
        {
            // loginId is a fixed 18-character field, matching the 18 passed to StreamToChar in
            // ParseByteStream.
            loginId = new char[18];
            Array.Clear(loginId, 0, 18);
        }

        /// <summary>
        /// Field order is long, 18 chars, byte, float, int; reordering these calls shifts every
        /// later field, including those of the next member in the list.
        /// </summary>
        public void ParseByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.StreamToLong(ref stream, ref pos, ref hubUniqueid);
            CONVERT_DATA.StreamToChar(ref stream, ref pos, ref loginId, 18);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref recordType);
            CONVERT_DATA.StreamToFloat(ref stream, ref pos, ref record);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref iconId);
        }
    }

    /// <summary>
    /// Appearance and guild data for one member, returned by the detail request.
    /// </summary>
    public class HOLE_OF_RECORD_MEMBER_DETAIL
    {
        public byte charType;                   //클럽모델타입
        public Int16[] baseBody;                //클럽기본모델
        public UInt16 clubItemId;               //클럽아이템
        public UInt16 fashionSetId;             //패션셋
        public UInt16 golfbagItemId;            //골프백
        public char[] guildName;                //소속길드

        public HOLE_OF_RECORD_MEMBER_DETAIL()
        {
            // baseBody always has 4 entries and guildName 13 characters; ParseByteStream reads
            // exactly these counts, so the sizes must change together.
            baseBody = new Int16[4];
            guildName = new char[13];
            Array.Clear(guildName, 0, 13);
        }

        /// <summary>
        /// Reads charType, then 4 shorts into baseBody, three ushorts and 13 guild-name characters,
        /// all from the caller's cursor.
        /// </summary>
        public void ParseByteStream(ref byte[] stream, ref int pos)
        {
            int i = 0;
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref charType);
            for (i = 0; i < 4; ++i)
            {
                CONVERT_DATA.StreamToShort(ref stream, ref pos, ref baseBody[i]);
            }
            CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref clubItemId);
            CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref fashionSetId);
            CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref golfbagItemId);
            CONVERT_DATA.StreamToChar(ref stream, ref pos, ref guildName, 13);
        }
    }

    /// <summary>
    /// Both values are negative and far outside the 0..8 range of record kinds.
    /// </summary>
    public enum eHOLE_OF_RECORD_REWARD
    {
        HOLE_OF_RECORD_REWARD = -1000000,
        HOLE_OF_RECORD_RECVED = -2000000,
    }

    /* 홀오브레코드 데이터 요청 */
    public class sGAME_REQ_HOLE_OF_RECORD_MY_DATA : AsyncSocketClass
    {
        /// <summary>
        /// Registering the handler here lets ErrorOccured in MakeByteStream reach the caller.
        /// </summary>
        public sGAME_REQ_HOLE_OF_RECORD_MY_DATA(AsyncSocketErrorEventHandler handler)
        {
            this.OnError += handler;
        }

        /// <summary>
        /// Writes no payload, so pos stays 0 and Send receives a length of 0 with only the protocol
        /// id.
        /// </summary>
        public void MakeByteStream(CClient client)
        {
            byte[] stream = new byte[10240];
            int pos = 0;

            System.Array.Clear(stream, 0, 10240);

            try
            {
                // A false return from Send is turned into an exception so send failures and
                // serialization errors share the one catch path below.
                if (!client.Send((int)eSERVER_TYPE.SERVER_GAME,
                        pos,
                        (int)eGameRankProtocol.SGAME_REQ_HOLE_OF_RECORD_MY_DATA,
                        stream))
                    throw new System.Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
            }
            catch (System.Exception ex)
            {
                // The error carries the request protocol id, letting one handler tell which
                // message failed.
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs((int)eGameRankProtocol.SGAME_REQ_HOLE_OF_RECORD_MY_DATA,
                                                                            ex.ToString(),
                                                                            ex);
                ErrorOccured(e);
            }
        }
    }

    /* 홀오브레코드 데이터 응답 */
    public class sGAME_ANS_HOLE_OF_RECORD_MY_DATA : AsyncSocketClass
    {
        /// <summary>
        /// ack and err are the header every answer in this file starts with.
        /// </summary>
        public byte ack;
        public UInt16 err;
        public HOLE_OF_RECORD holoOfRecord;

        public sGAME_ANS_HOLE_OF_RECORD_MY_DATA(AsyncSocketErrorEventHandler handler)
        {
            // Allocated once here so each ParseByteStream call overwrites the same recordData
            // array in place.
            holoOfRecord = new HOLE_OF_RECORD();

            this.OnError += handler;
        }

        /// <summary>
        /// ack and err are not checked; the record block is read regardless, so callers must look
        /// at them before trusting holoOfRecord.
        /// </summary>
        public void ParseByteStream(ref byte[] stream)
        {
            int pos = 0;
            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref err);
                holoOfRecord.ParseByteStream(ref stream, ref pos);
            }
            catch (System.Exception ex)
            {
                // On a failed parse, fields read before the failure hold new values while later
                // ones keep their previous contents.
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs((int)eGameRankProtocol.SGAME_ANS_HOLE_OF_RECORD_MY_DATA,
                                                                            ex.ToString(),
                                                                            ex);
                ErrorOccured(e);
            }
        }
    }

    /* 홀오브레코드 멤버 요청 */
    public class sGAME_REQ_HOLE_OF_RECORD_MEMBER_LIST : AsyncSocketClass
    {
        /// <summary>
        /// Set by the caller before MakeByteStream; it is the whole payload, written as an int.
        /// </summary>
        public int recordMonth;

        public sGAME_REQ_HOLE_OF_RECORD_MEMBER_LIST(AsyncSocketErrorEventHandler handler)
        {
            this.OnError += handler;
        }

        public void MakeByteStream(CClient client)
        {
            byte[] stream = new byte[10240];
            int pos = 0;

            System.Array.Clear(stream, 0, 10240);

            try
            {
                // pos becomes the int's encoded length, and that is the length passed to Send.
                CONVERT_DATA.IntToStream(ref stream, ref pos, (int)recordMonth);

                if (!client.Send((int)eSERVER_TYPE.SERVER_GAME,
                        pos,
                        (int)eGameRankProtocol.SGAME_REQ_HOLE_OF_RECORD_MEMBER_LIST,
                        stream))
                    throw new System.Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
            }
            catch (System.Exception ex)
            {
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs((int)eGameRankProtocol.SGAME_REQ_HOLE_OF_RECORD_MEMBER_LIST,
                                                                            ex.ToString(),
                                                                            ex);
                ErrorOccured(e);
            }
        }
    }

    /* 홀오브레코드 멤버 응답 */
    public class sGAME_ANS_HOLE_OF_RECORD_MEMBER_LIST : AsyncSocketClass
    {
        public byte ack;
        public UInt16 err;
        public int recordMonth;
        /// <summary>
        /// One entry per record kind, 8 in all; the count comes from the enum, not from the stream.
        /// </summary>
        public HOLE_OF_RECORD_MEMBER[] holeOfRecordMembers;

        public sGAME_ANS_HOLE_OF_RECORD_MEMBER_LIST(AsyncSocketErrorEventHandler handler)
        {
            // Entries are created up front because the parse loop calls ParseByteStream on each
            // element and would fail on null.
            holeOfRecordMembers = new HOLE_OF_RECORD_MEMBER[(int)eHOLE_OF_RECORD.HOLE_OF_RECORD_MAX];
            for (int i = 0; i < (int)eHOLE_OF_RECORD.HOLE_OF_RECORD_MAX; ++i)
            {
                holeOfRecordMembers[i] = new HOLE_OF_RECORD_MEMBER();
            }

            this.OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int pos = 0;

            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref err);
                CONVERT_DATA.StreamToInt(ref stream, ref pos, ref recordMonth);

                // Reads exactly 8 consecutive members after the month; a server sending fewer
                // leaves later entries unread or makes the parse throw into the catch below.
                for (int i = 0; i < (int)eHOLE_OF_RECORD.HOLE_OF_RECORD_MAX; ++i)
                {
                    holeOfRecordMembers[i].ParseByteStream(ref stream, ref pos);
                }
            }
            catch (System.Exception ex)
            {
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs((int)eGameRankProtocol.SGAME_ANS_HOLE_OF_RECORD_MEMBER_LIST,
                                                                            ex.ToString(),
                                                                            ex);
                ErrorOccured(e);
            }
        }
    }

    /* 홀오브레코드 디테일 요청 */
    public class sGAME_REQ_HOLE_OF_RECORD_MEMBER_DETAIL : AsyncSocketClass
    {
        /// <summary>
        /// Set by the caller before MakeByteStream; written as a long and sent as the only payload.
        /// </summary>
        public long hubUniqueId;

        public sGAME_REQ_HOLE_OF_RECORD_MEMBER_DETAIL(AsyncSocketErrorEventHandler handler)
        {
            this.OnError += handler;
        }

        public void MakeByteStream(CClient client)
        {
            byte[] stream = new byte[10240];
            int pos = 0;

            System.Array.Clear(stream, 0, 10240);

            try
            {
                CONVERT_DATA.LongToStream(ref stream, ref pos, (long)hubUniqueId);

                if (!client.Send((int)eSERVER_TYPE.SERVER_GAME,
                        pos,
                        (int)eGameRankProtocol.SGAME_REQ_HOLE_OF_RECORD_MEMBER_DETAIL,
                        stream))
                    throw new System.Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
            }
            catch (System.Exception ex)
            {
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs((int)eGameRankProtocol.SGAME_REQ_HOLE_OF_RECORD_MEMBER_DETAIL,
                                                                            ex.ToString(),
                                                                            ex);
                ErrorOccured(e);
            }
        }
    }

    /* 홀오브레코드 디테일 응답 */
    public class sGAME_ANS_HOLE_OF_RECORD_MEMBER_DETAIL : AsyncSocketClass
    {
        public byte ack;
        public UInt16 err;
        public HOLE_OF_RECORD_MEMBER_DETAIL holeOfRecordMemberDetail;

        public sGAME_ANS_HOLE_OF_RECORD_MEMBER_DETAIL(AsyncSocketErrorEventHandler handler)
        {
            // Created once so repeated parses fill the same detail object and its fixed-size
            // arrays.
            holeOfRecordMemberDetail = new HOLE_OF_RECORD_MEMBER_DETAIL();

            this.OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int pos = 0;

            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref err);
                // The detail block follows the 3 header fields directly on the same cursor.
                holeOfRecordMemberDetail.ParseByteStream(ref stream, ref pos);
            }
            catch (System.Exception ex)
            {
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs((int)eGameRankProtocol.SGAME_ANS_HOLE_OF_RECORD_MEMBER_DETAIL,
                                                                            ex.ToString(),
                                                                            ex);
                ErrorOccured(e);
            }
        }
    }

    /* 홀오브레코드 보상 요청 */
    public class sGAME_REQ_HOLE_OF_RECORD_REWARD : AsyncSocketClass
    {
        /// <summary>
        /// Set by the caller before MakeByteStream; sent as a single byte, the only payload.
        /// </summary>
        public byte recordType;

        public sGAME_REQ_HOLE_OF_RECORD_REWARD(AsyncSocketErrorEventHandler handler)
        {
            this.OnError += handler;
        }

        public void MakeByteStream(CClient client)
        {
            byte[] stream = new byte[10240];
            int pos = 0;

            System.Array.Clear(stream, 0, 10240);

            try
            {
                CONVERT_DATA.ByteToStream(ref stream, ref pos, (byte)recordType);

                if (!client.Send((int)eSERVER_TYPE.SERVER_GAME,
                        pos,
                        (int)eGameRankProtocol.SGAME_REQ_HOLE_OF_RECORD_REWARD,
                        stream))
                    throw new System.Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
            }
            catch (System.Exception ex)
            {
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs((int)eGameRankProtocol.SGAME_REQ_HOLE_OF_RECORD_REWARD,
                                                                            ex.ToString(),
                                                                            ex);
                ErrorOccured(e);
            }
        }
    }

    /* 홀오브레코드 보상 응답 */
    public class sGAME_ANS_HOLE_OF_RECORD_REWARD : AsyncSocketClass
    {
        public byte ack;
        public UInt16 err;
        /// <summary>
        /// Read after the header, this is the record type the server reports for this reward
        /// answer.
        /// </summary>
        public byte recordType;

        public sGAME_ANS_HOLE_OF_RECORD_REWARD(AsyncSocketErrorEventHandler handler)
        {
            this.OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int pos = 0;

            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref err);
                // As in the other answers, recordType is read whatever ack and err hold.
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref recordType);
            }
            catch (System.Exception ex)
            {
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs((int)eGameRankProtocol.SGAME_ANS_HOLE_OF_RECORD_REWARD,
                                                                            ex.ToString(),
                                                                            ex);
                ErrorOccured(e);
            }
        }
    }
}
