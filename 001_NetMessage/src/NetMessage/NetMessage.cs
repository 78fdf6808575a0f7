/*
 * Defines the client's wire messages and the fixed-layout records nested inside them, converting
 * between field values and byte buffers through CONVERT_DATA. Record types read themselves from a
 * shared buffer at a position passed by reference. A message therefore reads its own leading
 * fields, hands the same cursor to each nested record in turn, and resumes where that record
 * stopped. Request messages write their public fields into a zeroed 0x2800-byte buffer and pass
 * the written length and a message ID to CClient.Send; answer and notice messages parse from
 * offset 0. Each message class adds the caller's handler to OnError in its constructor, and wraps
 * any send failure or parse exception with a code before passing it to the inherited ErrorOccured.
 */
using System;
using System.Net.Sockets;
using Interface;

namespace NetMessage
{
    /// <summary>
    /// Record of a hub key and a channel index. It has no error handling of its own, so any
    /// exception from CONVERT_DATA passes up to whichever caller is parsing the surrounding
    /// message.
    /// </summary>
    public class CONNECTING_FRIEND_INFO
    {
        public long hubKey;
        public byte channelIndex;

        public CONNECTING_FRIEND_INFO()
        {
        }

        /// <summary>
        /// Reads hubKey, then channelIndex, and leaves the caller's pos just past both so the
        /// caller can go on reading the next field from the same buffer.
        /// </summary>
        public void ParseByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.StreamToLong(ref stream, ref pos, ref hubKey);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref channelIndex);
        }
    }

    /// <summary>
    /// One round's result record. The read order in ParseByteStream is the wire order, and a
    /// subclass appends its own fields after these five.
    /// </summary>
    public class TOURNEY_ROUND
    {
        public int round;
        public int courseIndex;
        public int score;
        public int point;
        public byte firstReward;

        public TOURNEY_ROUND()
        {
        }

        /// <summary>
        /// Virtual so that TOURNEY_ROUND_RANK can read these five fields first and then continue
        /// with its own. Reordering these reads would shift every field that follows them in the
        /// stream.
        /// </summary>
        public virtual void ParseByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref round);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref courseIndex);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref score);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref point);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref firstReward);
        }
    }

    /// <summary>
    /// Round record extended with rank and tourPoint, which sit directly after firstReward in the
    /// stream.
    /// </summary>
    public class TOURNEY_ROUND_RANK : TOURNEY_ROUND
    {
        public int rank;
        public int tourPoint;

        public TOURNEY_ROUND_RANK()
        {
        }

        public override void ParseByteStream(ref byte[] stream, ref int pos)
        {
            // The base fields must be consumed first because rank and tourPoint follow them in the
            // layout. Calling the base parser last would read every value from the wrong offset.
            base.ParseByteStream(ref stream, ref pos);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref rank);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref tourPoint);
        }
    }

    /// <summary>
    /// Per-player tournament record with a 32-unit login ID and exactly three round entries. Both
    /// are allocated in the constructor so ParseByteStream can fill them in place.
    /// </summary>
    public class TOURNEY_CHAR
    {
        public long uId;
        public char[] loginId;
        public byte level;
        public byte grade;
        public TOURNEY_ROUND[] tourneyRound;
        public int iconId;

        public TOURNEY_CHAR()
        {
            loginId = new char[32];
            Array.Clear(loginId, 0, 32);
            // Every slot is filled here because ParseByteStream calls the parser of each element
            // directly and would hit a null reference on an empty slot.
            tourneyRound = new TOURNEY_ROUND[3];
            for (int i = 0; i < 3; i++)
            {
                tourneyRound[i] = new TOURNEY_ROUND();
            }
        }

        public void ParseByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.StreamToLong(ref stream, ref pos, ref uId);
            // The login ID is read with a width of 32, matching the array length set in the
            // constructor, so level and grade follow at a position fixed by that width.
            CONVERT_DATA.StreamToChar(ref stream, ref pos, ref loginId, 32);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref level);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref grade);
            // The rounds are parsed as plain TOURNEY_ROUND records, so no rank or tourPoint values
            // sit between them. iconId is read only after the third round has been consumed.
            for (int i = 0; i < 3; i++)
            {
                tourneyRound[i].ParseByteStream(ref stream, ref pos);
            }
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref iconId);
        }
    }

    /// <summary>
    /// Ranking row whose leading fields (uId, login ID, level, grade) are read in the same order as
    /// TOURNEY_CHAR. Here they are followed directly by rank and tourPoint instead of round data.
    /// </summary>
    public class TOUR_RANK_INFO
    {
        public long uId;
        public char[] loginId;
        public byte level;
        public byte grade;
        public int rank;
        public int tourPoint;

        public TOUR_RANK_INFO()
        {
            loginId = new char[32];
            Array.Clear(loginId, 0, 32);
        }

        public void ParseByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.StreamToLong(ref stream, ref pos, ref uId);
            CONVERT_DATA.StreamToChar(ref stream, ref pos, ref loginId, 32);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref level);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref grade);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref rank);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref tourPoint);
        }
    }

    /// <summary>
    /// Trophy record made of two ints followed by three DBTIMESTAMP values.
    /// </summary>
    public class TROPHY_INFO
    {
        public int trophyId;
        public int trophyCount;
        public DBTIMESTAMP recvRewardTime;
        public DBTIMESTAMP firstGainTime = new DBTIMESTAMP();
        public DBTIMESTAMP rewardEndTime = new DBTIMESTAMP();

        /// <summary>
        /// All three timestamps exist before any parse, two through field initializers and one
        /// here, because ParseByteStream calls into each of them rather than assigning new ones.
        /// </summary>
        public TROPHY_INFO()
        {
            recvRewardTime = new DBTIMESTAMP();
        }

        public void ParseByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref trophyId);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref trophyCount);
            // The timestamps are read in the order received-reward, first-gain, reward-end. Each
            // reads from the position where the previous one stopped, so swapping two of these
            // calls swaps their values.
            recvRewardTime.ParseByteStream(ref stream, ref pos);
            firstGainTime.ParseByteStream(ref stream, ref pos);
            rewardEndTime.ParseByteStream(ref stream, ref pos);
        }
    }

    /// <summary>
    /// Reconnect request carrying a login ID and securityKey. The caller sets these public fields
    /// and then calls MakeByteStream, which reads them at that moment.
    /// </summary>
    public class sGAME_REQ_RECONNECT : AsyncSocketClass
    {
        public char[] loginId;
        public uint securityKey;

        /// <summary>
        /// Adds the caller's handler to OnError, so a failure in MakeByteStream reaches that
        /// handler instead of being thrown to the caller.
        /// </summary>
        public sGAME_REQ_RECONNECT(AsyncSocketErrorEventHandler handler)
        {
            loginId = new char[32];
            Array.Clear(loginId, 0, 32);
            OnError += handler;
        }

        /// <summary>
        /// Serializes loginId and then securityKey, and sends them under ID 0x520B. pos ends equal
        /// to the number of bytes written and is passed to Send as the length.
        /// </summary>
        public void MakeByteStream(CClient client)
        {
            // 0x2800 is 10240 bytes, the fixed capacity that each request in this namespace writes
            // into.
            var streamBuffer = new byte[0x2800];
            int pos = 0;
            Array.Clear(streamBuffer, 0, 0x2800);

            try
            {
                CONVERT_DATA.CharToStream(ref streamBuffer, ref pos, loginId, 32);
                CONVERT_DATA.UIntToStream(ref streamBuffer, ref pos, securityKey);
                // A false return from Send is turned into an exception so the catch below reports
                // it in the same way as a serialization error, tagged with this message's ID.
                if (!client.Send(20000, pos, 0x520B, streamBuffer))
                {
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
                }
            }
            catch (Exception exception)
            {
                // The exception is not rethrown. After reporting, MakeByteStream returns normally,
                // so the caller learns of a failure only through the handler.
                var e = new AsyncSocketErrorEventArgs(0x520B, exception.ToString(), exception);
                ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Reply to the reconnect request: an ack byte and an err code, followed by playerState and
    /// uniqueId.
    /// </summary>
    public class sGAME_ANS_RECONNECT : AsyncSocketClass
    {
        public byte ack;
        public ushort err;
        public ushort playerState;
        public ushort uniqueId;

        public sGAME_ANS_RECONNECT(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        /// <summary>
        /// Reading always starts at offset 0, so the stream given here must begin with this
        /// message's first field.
        /// </summary>
        public void ParseByteStream(ref byte[] stream)
        {
            int pos = 0;

            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref err);
                CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref playerState);
                CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref uniqueId);
            }
            catch (Exception exception)
            {
                // If a read throws partway, the fields read before it hold new values while later
                // ones keep their previous contents. A handler should treat the object as
                // partially filled.
                var e = new AsyncSocketErrorEventArgs(0x55F3, exception.ToString(), exception);
                ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Login request whose byte and char arrays are allocated at fixed sizes in the constructor and
    /// written with fixed counts in MakeByteStream. Callers fill the existing arrays before
    /// sending.
    /// </summary>
    public class sGAME_REQ_LOGIN_AUTH : AsyncSocketClass
    {
        public char[] loginId;
        public long uid;
        public long did;
        public byte[] sessionkey;
        public byte[] authKey;
        public byte guestlogin;
        public char[] nickName;
        public byte[] pictureUrl;

        public sGAME_REQ_LOGIN_AUTH(AsyncSocketErrorEventHandler handler)
        {
            loginId = new char[32];
            sessionkey = new byte[64];
            authKey = new byte[32];
            nickName = new char[30];
            pictureUrl = new byte[128];
            Array.Clear(loginId, 0, 32);
            Array.Clear(sessionkey, 0, 64);
            Array.Clear(authKey, 0, 32);
            Array.Clear(nickName, 0, 30);
            Array.Clear(pictureUrl, 0, 128);
            OnError += handler;
        }

        /// <summary>
        /// The write order here is the order in which the receiver reads the fields. Inserting or
        /// moving one write shifts every field after it, and ID 0x520A identifies the message.
        /// </summary>
        public void MakeByteStream(CClient client)
        {
            var streamBuffer = new byte[0x2800];
            int pos = 0;
            Array.Clear(streamBuffer, 0, 0x2800);

            try
            {
                CONVERT_DATA.CharToStream(ref streamBuffer, ref pos, loginId, 32);
                CONVERT_DATA.LongToStream(ref streamBuffer, ref pos, uid);
                CONVERT_DATA.LongToStream(ref streamBuffer, ref pos, did);
                CONVERT_DATA.MultiByteToStream(ref streamBuffer, ref pos, sessionkey, 0x40);
                CONVERT_DATA.MultiByteToStream(ref streamBuffer, ref pos, authKey, 0x20);
                CONVERT_DATA.ByteToStream(ref streamBuffer, ref pos, guestlogin);
                CONVERT_DATA.CharToStream(ref streamBuffer, ref pos, nickName, 0x20);
                // 0x80 is 128, the full length of pictureUrl, so the whole array is written as the
                // last field.
                CONVERT_DATA.MultiByteToStream(ref streamBuffer, ref pos, pictureUrl, 0x80);
                if (!client.Send(20000, pos, 0x520A, streamBuffer))
                {
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
                }
            }
            catch (Exception exception)
            {
                var e = new AsyncSocketErrorEventArgs(0x520A, exception.ToString(), exception);
                ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Login reply carrying uniqueId, a uint securityKey, a 32-byte authKey and the server's
    /// systemDate.
    /// </summary>
    public class sGAME_ANS_LOGIN_AUTH : AsyncSocketClass
    {
        public byte ack;
        public ushort err;
        public ushort uniqueId;
        public uint securityKey;
        public byte[] authKey;
        public DBTIMESTAMP systemDate;

        /// <summary>
        /// authKey and systemDate are created here because ParseByteStream fills them in place and
        /// does not allocate them.
        /// </summary>
        public sGAME_ANS_LOGIN_AUTH(AsyncSocketErrorEventHandler handler)
        {
            authKey = new byte[32];
            systemDate = new DBTIMESTAMP();
            Array.Clear(authKey, 0, 32);
            OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int pos = 0;

            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref err);
                CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref uniqueId);
                // securityKey is read as a uint, the same type as the securityKey field that the
                // reconnect and character-info requests send.
                CONVERT_DATA.StreamToUInt(ref stream, ref pos, ref securityKey);
                // Reads exactly 0x20 bytes, the 32 elements allocated for authKey, so systemDate
                // begins right after them.
                CONVERT_DATA.StreamToMultiByte(ref stream, ref pos, ref authKey, 0x20);
                // systemDate is the last field and reads from wherever the auth key left pos.
                systemDate.ParseByteStream(ref stream, ref pos);
            }
            catch (Exception exception)
            {
                var e = new AsyncSocketErrorEventArgs(0x55F2, exception.ToString(), exception);
                ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Character-info request that sends gameIndex, a 64-unit appId, serviceType and securityKey
    /// under ID 0x520D.
    /// </summary>
    public class sGAME_REQ_CHAR_INFO : AsyncSocketClass
    {
        public int gameIndex;
        public char[] appId;
        public byte serviceType;
        public uint securityKey;

        public sGAME_REQ_CHAR_INFO(AsyncSocketErrorEventHandler handler)
        {
            appId = new char[64];
            Array.Clear(appId, 0, 64);
            OnError += handler;
        }

        public void MakeByteStream(CClient client)
        {
            var streamBuffer = new byte[0x2800];
            int pos = 0;
            Array.Clear(streamBuffer, 0, 0x2800);

            try
            {
                CONVERT_DATA.IntToStream(ref streamBuffer, ref pos, gameIndex);
                // 0x40 is 64, the length allocated for appId in the constructor.
                CONVERT_DATA.CharToStream(ref streamBuffer, ref pos, appId, 0x40);
                CONVERT_DATA.ByteToStream(ref streamBuffer, ref pos, serviceType);
                CONVERT_DATA.UIntToStream(ref streamBuffer, ref pos, securityKey);
                if (!client.Send(20000, pos, 0x520D, streamBuffer))
                {
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
                }
            }
            catch (Exception exception)
            {
                var e = new AsyncSocketErrorEventArgs(0x520D, exception.ToString(), exception);
                ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Character-info reply combining header fields, two nested records and a 16-entry signed-byte
    /// list. The nested records share the pos cursor with the reads around them.
    /// </summary>
    public class sGAME_ANS_CHAR_INFO : AsyncSocketClass
    {
        public byte ack;
        public ushort err;
        public CHAR_INFO_ charInfo;
        public QUEST_INFO questInfo;
        public byte playerState;
        public sbyte[] achieveCompletedList;
        public int achieveProgressKey;
        public int freeRoundingProgressKey;

        public sGAME_ANS_CHAR_INFO(AsyncSocketErrorEventHandler handler)
        {
            // charInfo and questInfo must exist before parsing because ParseByteStream calls their
            // own parsers instead of creating them.
            charInfo = new CHAR_INFO_();
            questInfo = new QUEST_INFO();
            achieveCompletedList = new sbyte[16];
            Array.Clear(achieveCompletedList, 0, 16);
            OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int pos = 0;

            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref err);
                // Each nested parser advances pos by its own encoded size, so playerState is read
                // from wherever questInfo ends. A change to either nested layout moves every field
                // after it.
                charInfo.ParseByteStream(ref stream, ref pos);
                questInfo.ParseByteStream(ref stream, ref pos);
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref playerState);
                // Exactly 16 signed bytes are read into the array allocated in the constructor.
                // The two int keys follow them.
                CONVERT_DATA.StreamToMultiSByte(ref stream, ref pos, ref achieveCompletedList, 16);
                CONVERT_DATA.StreamToInt(ref stream, ref pos, ref achieveProgressKey);
                CONVERT_DATA.StreamToInt(ref stream, ref pos, ref freeRoundingProgressKey);
            }
            catch (Exception exception)
            {
                var e = new AsyncSocketErrorEventArgs(0x55F5, exception.ToString(), exception);
                ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Character-creation request: one type byte followed by four shorts for face and hair, sent as
    /// 0x5291.
    /// </summary>
    public class sGAME_REQ_CREATE_CHAR : AsyncSocketClass
    {
        public byte charType;
        public short faceType;
        public short faceSkin;
        public short hairType;
        public short hairSkin;

        public sGAME_REQ_CREATE_CHAR(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void MakeByteStream(CClient client)
        {
            var streamBuffer = new byte[0x2800];
            int pos = 0;
            Array.Clear(streamBuffer, 0, 0x2800);

            try
            {
                CONVERT_DATA.ByteToStream(ref streamBuffer, ref pos, charType);
                CONVERT_DATA.ShortToStream(ref streamBuffer, ref pos, faceType);
                CONVERT_DATA.ShortToStream(ref streamBuffer, ref pos, faceSkin);
                CONVERT_DATA.ShortToStream(ref streamBuffer, ref pos, hairType);
                CONVERT_DATA.ShortToStream(ref streamBuffer, ref pos, hairSkin);
                if (!client.Send(20000, pos, 0x5291, streamBuffer))
                {
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
                }
            }
            catch (Exception exception)
            {
                var e = new AsyncSocketErrorEventArgs(0x5291, exception.ToString(), exception);
                ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Creation reply with ack, err and a CHAR_TINY_INFO_ record that is parsed in place.
    /// </summary>
    public class sGAME_ANS_CREATE_CHAR : AsyncSocketClass
    {
        public byte ack;
        public ushort err;
        public CHAR_TINY_INFO_ charTinyInfo;

        public sGAME_ANS_CREATE_CHAR(AsyncSocketErrorEventHandler handler)
        {
            charTinyInfo = new CHAR_TINY_INFO_();
            OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int pos = 0;

            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref err);
                // The record is parsed even when ack or err report a failure; nothing in this
                // method branches on their values.
                charTinyInfo.ParseByteStream(ref stream, ref pos);
            }
            catch (Exception exception)
            {
                var e = new AsyncSocketErrorEventArgs(0x5681, exception.ToString(), exception);
                ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Server notice read from offset 0: an int amount followed by a gainType byte.
    /// </summary>
    public class sGAME_NOT_GAIN_GPMONEY : AsyncSocketClass
    {
        public int gpMoney;
        public byte gainType;

        public sGAME_NOT_GAIN_GPMONEY(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int pos = 0;

            try
            {
                CONVERT_DATA.StreamToInt(ref stream, ref pos, ref gpMoney);
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref gainType);
            }
            catch (Exception exception)
            {
                var e = new AsyncSocketErrorEventArgs(0x5A22, exception.ToString(), exception);
                ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Same int-then-byte layout as the money notice, with errors reported under 0x5AB3.
    /// </summary>
    public class sGAME_NOT_GAIN_COIN : AsyncSocketClass
    {
        public int coinCount;
        public byte gainType;

        public sGAME_NOT_GAIN_COIN(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int pos = 0;

            try
            {
                CONVERT_DATA.StreamToInt(ref stream, ref pos, ref coinCount);
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref gainType);
            }
            catch (Exception exception)
            {
                var e = new AsyncSocketErrorEventArgs(0x5AB3, exception.ToString(), exception);
                ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// An int star count and a gainType byte; errors are reported under 0x5AB5.
    /// </summary>
    public class sGAME_NOT_GAIN_STAR : AsyncSocketClass
    {
        public int star;
        public byte gainType;

        public sGAME_NOT_GAIN_STAR(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int pos = 0;

            try
            {
                CONVERT_DATA.StreamToInt(ref stream, ref pos, ref star);
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref gainType);
            }
            catch (Exception exception)
            {
                var e = new AsyncSocketErrorEventArgs(0x5AB5, exception.ToString(), exception);
                ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Notice whose payload starts with a DRINKINFO record, so its parser must exist before parsing
    /// and is created in the constructor.
    /// </summary>
    public class sGAME_NOT_GAIN_DRINK : AsyncSocketClass
    {
        public DRINKINFO drinkinfo;
        public byte gainType;

        public sGAME_NOT_GAIN_DRINK(AsyncSocketErrorEventHandler handler)
        {
            drinkinfo = new DRINKINFO();
            OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int pos = 0;

            try
            {
                drinkinfo.ParseByteStream(ref stream, ref pos);
                // gainType is read from wherever the DRINKINFO parser left pos, not from a fixed
                // offset set here.
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref gainType);
            }
            catch (Exception exception)
            {
                var e = new AsyncSocketErrorEventArgs(0x5A22, exception.ToString(), exception);
                ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Experience notice: an int exp followed by a type byte.
    /// </summary>
    public class sGAME_NOT_GAIN_EXP : AsyncSocketClass
    {
        public int exp;
        public byte type;

        public sGAME_NOT_GAIN_EXP(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int pos = 0;

            try
            {
                CONVERT_DATA.StreamToInt(ref stream, ref pos, ref exp);
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref type);
            }
            catch (Exception exception)
            {
                var e = new AsyncSocketErrorEventArgs(0x5A23, exception.ToString(), exception);
                ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Level-up notice: a level byte, an int exp, a ushort abtPoint and four shorts in abt.
    /// </summary>
    public class sGAME_NOT_LEVELUP : AsyncSocketClass
    {
        public byte level;
        public int exp;
        public ushort abtPoint;
        public short[] abt;

        public sGAME_NOT_LEVELUP(AsyncSocketErrorEventHandler handler)
        {
            abt = new short[4];
            Array.Clear(abt, 0, 4);
            OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int pos = 0;

            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref level);
                CONVERT_DATA.StreamToInt(ref stream, ref pos, ref exp);
                CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref abtPoint);
                // Reads exactly four shorts, one for each element of the array allocated in the
                // constructor.
                for (int i = 0; i < 4; i++)
                {
                    CONVERT_DATA.StreamToShort(ref stream, ref pos, ref abt[i]);
                }
            }
            catch (Exception exception)
            {
                var e = new AsyncSocketErrorEventArgs(0x5A25, exception.ToString(), exception);
                ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Five FASHIONSLOTINFO records with no count prefix. All five are always read, and the
    /// elements are created in the constructor so each can parse itself.
    /// </summary>
    public class sGAME_NOT_FASHIONSLOT_INFO : AsyncSocketClass
    {
        public FASHIONSLOTINFO[] fashionSlotInfo;

        public sGAME_NOT_FASHIONSLOT_INFO(AsyncSocketErrorEventHandler handler)
        {
            fashionSlotInfo = new FASHIONSLOTINFO[5];
            for (int i = 0; i < 5; i++)
            {
                fashionSlotInfo[i] = new FASHIONSLOTINFO();
            }

            OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int pos = 0;

            try
            {
                for (int i = 0; i < 5; i++)
                {
                    fashionSlotInfo[i].ParseByteStream(ref stream, ref pos);
                }
            }
            catch (Exception exception)
            {
                var e = new AsyncSocketErrorEventArgs(0x5A38, exception.ToString(), exception);
                ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Notice with a count byte followed by a fixed 250-entry FASHIONITEM array.
    /// </summary>
    public class sGAME_NOT_FASHION_ITEM : AsyncSocketClass
    {
        public byte count;
        public FASHIONITEM[] fashionItem;

        public sGAME_NOT_FASHION_ITEM(AsyncSocketErrorEventHandler handler)
        {
            fashionItem = new FASHIONITEM[250];
            for (int i = 0; i < 250; i++)
            {
                fashionItem[i] = new FASHIONITEM();
            }

            OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int pos = 0;

            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref count);
                // The loop does not use count and parses all 250 entries, so the payload must
                // contain every slot. With count = 3, entries 3 to 249 are still read from the
                // stream.
                for (int i = 0; i < 250; i++)
                {
                    fashionItem[i].ParseByteStream(ref stream, ref pos);
                }
            }
            catch (Exception exception)
            {
                var e = new AsyncSocketErrorEventArgs(0x5A39, exception.ToString(), exception);
                ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Same shape as the fashion notice, with 80 CLUBITEM slots after the count byte.
    /// </summary>
    public class sGAME_NOT_CLUB_ITEM : AsyncSocketClass
    {
        public byte count;
        public CLUBITEM[] clubItem;

        public sGAME_NOT_CLUB_ITEM(AsyncSocketErrorEventHandler handler)
        {
            clubItem = new CLUBITEM[80];
            for (int i = 0; i < 80; i++)
            {
                clubItem[i] = new CLUBITEM();
            }

            OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int pos = 0;

            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref count);
                // All 80 slots are consumed whatever count holds, so the payload always spans 80
                // records.
                for (int i = 0; i < 80; i++)
                {
                    clubItem[i].ParseByteStream(ref stream, ref pos);
                }
            }
            catch (Exception exception)
            {
                var e = new AsyncSocketErrorEventArgs(0x5A3C, exception.ToString(), exception);
                ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Count byte followed by a fixed 60-entry USEITEM array.
    /// </summary>
    public class sGAME_NOT_USE_ITEM : AsyncSocketClass
    {
        public byte count;
        public USEITEM[] useItem;

        public sGAME_NOT_USE_ITEM(AsyncSocketErrorEventHandler handler)
        {
            useItem = new USEITEM[60];
            for (int i = 0; i < 60; i++)
            {
                useItem[i] = new USEITEM();
            }

            OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int pos = 0;

            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref count);
                // Parses all 60 entries; count is read but does not limit the loop.
                for (int i = 0; i < 60; i++)
                {
                    useItem[i].ParseByteStream(ref stream, ref pos);
                }
            }
            catch (Exception exception)
            {
                var e = new AsyncSocketErrorEventArgs(0x5A3F, exception.ToString(), exception);
                ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Count byte followed by a fixed 10-entry USEFUNCTIONITEM array.
    /// </summary>
    public class sGAME_NOT_USE_FUNCTION_ITEM : AsyncSocketClass
    {
        public byte count;
        public USEFUNCTIONITEM[] functionItem;

        public sGAME_NOT_USE_FUNCTION_ITEM(AsyncSocketErrorEventHandler handler)
        {
            functionItem = new USEFUNCTIONITEM[10];
            for (int i = 0; i < 10; i++)
            {
                functionItem[i] = new USEFUNCTIONITEM();
            }

            OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int pos = 0;

            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref count);
                // All 10 records are parsed in order, each resuming at the position where the
                // previous one stopped.
                for (int i = 0; i < 10; i++)
                {
                    functionItem[i].ParseByteStream(ref stream, ref pos);
                }
            }
            catch (Exception exception)
            {
                var e = new AsyncSocketErrorEventArgs(0x5A43, exception.ToString(), exception);
                ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Count byte followed by 30 GOLFBAGITEM records.
    /// </summary>
    public class sGAME_NOT_GOLFBAG_ITEM : AsyncSocketClass
    {
        public byte count;
        public GOLFBAGITEM[] golfBagItem;

        public sGAME_NOT_GOLFBAG_ITEM(AsyncSocketErrorEventHandler handler)
        {
            golfBagItem = new GOLFBAGITEM[30];
            for (int i = 0; i < 30; i++)
            {
                golfBagItem[i] = new GOLFBAGITEM();
            }

            OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int pos = 0;

            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref count);
                // Always reads 30 records, independent of count.
                for (int i = 0; i < 30; i++)
                {
                    golfBagItem[i].ParseByteStream(ref stream, ref pos);
                }
            }
            catch (Exception exception)
            {
                var e = new AsyncSocketErrorEventArgs(0x5A44, exception.ToString(), exception);
                ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Count byte followed by 60 ETCITEM records.
    /// </summary>
    public class sGAME_NOT_ETC_ITEM : AsyncSocketClass
    {
        public byte count;
        public ETCITEM[] etcItem;

        public sGAME_NOT_ETC_ITEM(AsyncSocketErrorEventHandler handler)
        {
            etcItem = new ETCITEM[60];
            for (int i = 0; i < 60; i++)
            {
                etcItem[i] = new ETCITEM();
            }

            OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int pos = 0;

            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref count);
                // Always reads 60 records, independent of count.
                for (int i = 0; i < 60; i++)
                {
                    etcItem[i].ParseByteStream(ref stream, ref pos);
                }
            }
            catch (Exception exception)
            {
                var e = new AsyncSocketErrorEventArgs(0x5A46, exception.ToString(), exception);
                ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// skillCount byte followed by a fixed 50-entry sGAME_SKILL array.
    /// </summary>
    public class sGAME_NOT_SKILL_INFO : AsyncSocketClass
    {
        public byte skillCount;
        public sGAME_SKILL[] masterSkill;

        public sGAME_NOT_SKILL_INFO(AsyncSocketErrorEventHandler handler)
        {
            masterSkill = new sGAME_SKILL[50];
            for (int i = 0; i < 50; i++)
            {
                masterSkill[i] = new sGAME_SKILL();
            }

            OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int pos = 0;

            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref skillCount);
                // All 50 slots are parsed. skillCount is stored but does not bound the loop, so
                // the array holds 50 parsed records either way.
                for (int i = 0; i < 50; i++)
                {
                    masterSkill[i].ParseByteStream(ref stream, ref pos);
                }
            }
            catch (Exception exception)
            {
                var e = new AsyncSocketErrorEventArgs(0x5A4D, exception.ToString(), exception);
                ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Request that sends the four ability values under ID 0x5236.
    /// </summary>
    public class sGAME_REQ_SET_CHAR_ABILITY : AsyncSocketClass
    {
        public short[] ability;

        public sGAME_REQ_SET_CHAR_ABILITY(AsyncSocketErrorEventHandler handler)
        {
            ability = new short[4];
            Array.Clear(ability, 0, 4);

            OnError += handler;
        }

        public void MakeByteStream(CClient client)
        {
            var streamBuffer = new byte[0x2800];
            int pos = 0;
            Array.Clear(streamBuffer, 0, 0x2800);

            try
            {
                // All four values are always written in index order, so the receiver reads
                // ability[0] first.
                for (int i = 0; i < 4; i++)
                {
                    CONVERT_DATA.ShortToStream(ref streamBuffer, ref pos, ability[i]);
                }

                if (!client.Send(20000, pos, 0x5236, streamBuffer))
                {
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
                }
            }
            catch (Exception exception)
            {
                var e = new AsyncSocketErrorEventArgs(0x5236, exception.ToString(), exception);
                ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Reply with ack, err, a ushort point and four ability shorts, read in that order.
    /// </summary>
    public class sGAME_ANS_SET_CHAR_ABILITY : AsyncSocketClass
    {
        public byte ack;
        public ushort err;
        public ushort point;
        public short[] ability;

        public sGAME_ANS_SET_CHAR_ABILITY(AsyncSocketErrorEventHandler handler)
        {
            ability = new short[4];
            Array.Clear(ability, 0, 4);

            OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int pos = 0;

            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref err);
                CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref point);
                // Fills the existing four-element array in place; the array is never reallocated
                // here.
                for (int i = 0; i < 4; i++)
                {
                    CONVERT_DATA.StreamToShort(ref stream, ref pos, ref ability[i]);
                }
            }
            catch (Exception exception)
            {
                var e = new AsyncSocketErrorEventArgs(0x5621, exception.ToString(), exception);
                ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Request with no fields; only its message ID is sent.
    /// </summary>
    public class sGAME_REQ_DAILY_EVENT_INFO : AsyncSocketClass
    {
        public sGAME_REQ_DAILY_EVENT_INFO(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void MakeByteStream(CClient client)
        {
            var streamBuffer = new byte[0x2800];
            int pos = 0;
            Array.Clear(streamBuffer, 0, 0x2800);

            try
            {
                // pos is still 0, so Send receives a length of zero together with ID 0x5324.
                if (!client.Send(20000, pos, 0x5324, streamBuffer))
                {
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
                }
            }
            catch (Exception exception)
            {
                var e = new AsyncSocketErrorEventArgs(0x5324, exception.ToString(), exception);
                ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Reply with ack and err, two int counters and a rewardRecv byte.
    /// </summary>
    public class sGAME_ANS_DAILY_EVENT_INFO : AsyncSocketClass
    {
        public byte ack;
        public ushort err;
        public int eventDailyCount;
        public int eventComeBackCount;
        public byte rewardRecv;

        public sGAME_ANS_DAILY_EVENT_INFO(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int pos = 0;

            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref err);
                CONVERT_DATA.StreamToInt(ref stream, ref pos, ref eventDailyCount);
                CONVERT_DATA.StreamToInt(ref stream, ref pos, ref eventComeBackCount);
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref rewardRecv);
            }
            catch (Exception exception)
            {
                var e = new AsyncSocketErrorEventArgs(0x571C, exception.ToString(), exception);
                ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Request with no payload, sent as 0x534A with a length of 0.
    /// </summary>
    public class sGAME_REQ_DAILY_EVENT_BUY : AsyncSocketClass
    {
        public sGAME_REQ_DAILY_EVENT_BUY(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void MakeByteStream(CClient client)
        {
            var streamBuffer = new byte[0x2800];
            int pos = 0;
            Array.Clear(streamBuffer, 0, 0x2800);

            try
            {
                // With nothing serialized, a false return from Send is the only way this method
                // reaches its catch, apart from exceptions thrown by Send itself.
                if (!client.Send(20000, pos, 0x534A, streamBuffer))
                {
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
                }
            }
            catch (Exception exception)
            {
                var e = new AsyncSocketErrorEventArgs(0x534A, exception.ToString(), exception);
                ErrorOccured(e);
            }
        }
    }
}
