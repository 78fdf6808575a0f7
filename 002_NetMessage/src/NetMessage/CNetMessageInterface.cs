/*
 * Encodes the sGAME_REQ_ROOM_OBSERVER_JOIN request and decodes three answer messages. The request
 * class writes its one field with CONVERT_DATA into a zeroed buffer and hands it to CClient.Send
 * together with its e_GAME id. Each answer class allocates its nested records and fixed-size
 * arrays in the constructor. Its ParseByteStream then reads fields in a fixed order from offset
 * zero, threading one position through the nested ParseByteStream calls. Any exception, including
 * a failed send, becomes AsyncSocketErrorEventArgs passed to ErrorOccured; each constructor
 * subscribes its handler to OnError.
 */
using UnityEngine;
using System;
using NetMessage;

namespace NetMessage
{
    public class sGAME_REQ_ROOM_OBSERVER_JOIN : Interface.AsyncSocketClass
    {
        /// <summary>
        /// The only payload field, written as a 16-bit value.
        /// </summary>
        public short roomId;

        public sGAME_REQ_ROOM_OBSERVER_JOIN(Interface.AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void MakeByteStream(Interface.CClient client)
        {
            // A fresh 10240-byte buffer for each call; only the count of bytes written, pos, goes
            // to Send with it.
            byte[] sendBuffer = new byte[10 * 1024];
            int pos = 0;
            Array.Clear(sendBuffer, 0, 10 * 1024);

            // pos is passed by reference and is what Send later receives as the length.
            CONVERT_DATA.ShortToStream(ref sendBuffer, ref pos, roomId);

            try
            {

                // A false return is turned into an exception, so a failed send and a thrown one
                // take the same reporting path.
                if (!client.Send(20000, pos, (int)e_GAME.sGAME_REQ_ROOM_OBSERVER_JOIN, sendBuffer))
                {
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
                }
            }
            catch (Exception e)
            {
                Interface.AsyncSocketErrorEventArgs errorArg = new Interface.AsyncSocketErrorEventArgs((int)e_GAME.sGAME_REQ_ROOM_OBSERVER_JOIN, e.ToString(), e);
                ErrorOccured(errorArg);
                // The error is reported rather than rethrown, so the caller sees a normal return.
                return;
            }
        }
    }

    public class sGAME_ANS_ROOM_OBSERVER_JOIN : Interface.AsyncSocketClass
    {
        public byte ack;
        public UInt16 err;

        public FRIENDLY_ROOM_INFO_EX roomInfo;

        public OBSERVERJOIN_INFO myObserverInfo;

        public byte playerCount;

        public JOIN_INFO[] joinInfo;

        public sGAME_ANS_ROOM_OBSERVER_JOIN(Interface.AsyncSocketErrorEventHandler handler)
        {
            roomInfo = new FRIENDLY_ROOM_INFO_EX();
            myObserverInfo = new OBSERVERJOIN_INFO();
            // Always ten entries, whatever playerCount says, because the parser reads exactly ten
            // records.
            joinInfo = new JOIN_INFO[10];

            for (int i = 0; i < 10; i++)
                joinInfo[i] = new JOIN_INFO();

            OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int pos = 0;
            try
            {
                // Read order is ack, err, roomInfo, myObserverInfo, playerCount, then ten joinInfo
                // records; reordering any read shifts every field after it.
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref err);
                roomInfo.ParseByteStream(ref stream, ref pos);
                myObserverInfo.ParseByteStream(ref stream, ref pos);
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref playerCount);

                // Ten records are parsed even when playerCount is smaller, so the entries past
                // playerCount are filled too.
                for (int i = 0; i < 10; i++)
                {
                    joinInfo[i].ParseByteStream(ref stream, ref pos);
                }
            }
            catch (Exception e)
            {
                Interface.AsyncSocketErrorEventArgs errorArg = new Interface.AsyncSocketErrorEventArgs((int)e_GAME.sGAME_ANS_ROOM_OBSERVER_JOIN, e.ToString(), e);
                ErrorOccured(errorArg);
            }
        }
    }

    public class sGAME_ANS_FRIENDLY_MATCH_ROOM_WAITPLAYERJOIN : Interface.AsyncSocketClass
    {
        public byte ack;
        public UInt16 err;

        public FRIENDLY_ROOM_INFO_EX roomInfo;

        public byte startPlayerCount;
        public byte holeStartPlayableCharCount;
        public byte startHoleIndex;
        public byte holeArrayIndex;

        public byte envTimeZone;
        public sbyte envTemperature;
        public sbyte envHumidity;
        public Int16 envWindPower;
        public Int16 envWindDirection;
        public byte envHolecupIndex;

        public WAITPLAYERJOIN_INFO waitplayerJoinInfo;
        public Int16 myStartHoleIdx;

        public byte playerCount;

        public JOIN_INFO[] joinInfo;
        public Int32 turnUniqueId;

        public byte roomState;
        public DBTIMESTAMP startTime;

        /// <summary>
        /// The null initializer is replaced in the constructor, so after construction the array
        /// always holds ten objects.
        /// </summary>
        public GAMEHISTORY_INFO[] gameHistory = null;

        public EXPENDETCINFINITEITEM[] etcInfiniteItem = null;

        public sGAME_ANS_FRIENDLY_MATCH_ROOM_WAITPLAYERJOIN(Interface.AsyncSocketErrorEventHandler handler)
        {
            int i = 0;

            roomInfo = new FRIENDLY_ROOM_INFO_EX();
            waitplayerJoinInfo = new WAITPLAYERJOIN_INFO();

            joinInfo = new JOIN_INFO[10];
            for (i = 0; i < 10; i++)
                joinInfo[i] = new JOIN_INFO();

            gameHistory = new GAMEHISTORY_INFO[10];
            for (i = 0; i < 10; i++)
                gameHistory[i] = new GAMEHISTORY_INFO();

            // Fourteen records, matching the fixed count read at the end of ParseByteStream.
            etcInfiniteItem = new EXPENDETCINFINITEITEM[14];
            for (i = 0; i < 14; i++)
				etcInfiniteItem[i] = new EXPENDETCINFINITEITEM();
            startTime = new DBTIMESTAMP();

            OnError += handler;
        }

        /// <summary>
        /// Refills the instances made in the constructor, so parsing again overwrites the same
        /// objects.
        /// </summary>
        public void ParseByteStream(ref byte[] stream)
        {
            int pos = 0;
            try
            {
                Int32 i = 0;
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref err);
                roomInfo.ParseByteStream(ref stream, ref pos);

                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref startPlayerCount);
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref holeStartPlayableCharCount);
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref startHoleIndex);
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref holeArrayIndex);

                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref envTimeZone);
                // Temperature and humidity are signed bytes, and the two wind fields that follow
                // are signed 16-bit values.
                CONVERT_DATA.StreamToSByte(ref stream, ref pos, ref envTemperature);
                CONVERT_DATA.StreamToSByte(ref stream, ref pos, ref envHumidity);
                CONVERT_DATA.StreamToShort(ref stream, ref pos, ref envWindPower);
                CONVERT_DATA.StreamToShort(ref stream, ref pos, ref envWindDirection);
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref envHolecupIndex);

                waitplayerJoinInfo.ParseByteStream(ref stream, ref pos);
                CONVERT_DATA.StreamToShort(ref stream, ref pos, ref myStartHoleIdx);
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref playerCount);

                for (i = 0; i < 10; i++)
                {
                    joinInfo[i].ParseByteStream(ref stream, ref pos);
                }

                // A 32-bit value read between the join records and roomState.
                CONVERT_DATA.StreamToInt(ref stream, ref pos, ref turnUniqueId);

                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref roomState);
                // The timestamp record is parsed in place from the same position.
                startTime.ParseByteStream(ref stream, ref pos);

                for (i = 0; i < 10; i++)
                {
                    gameHistory[i].ParseByteStream(ref stream, ref pos);
                }

                // The fourteen etcInfiniteItem records end this message.
                for (i = 0; i < 14; i++)
                {
                    etcInfiniteItem[i].ParseByteStream(ref stream, ref pos);
                }

            }
            catch (Exception e)
            {
                Interface.AsyncSocketErrorEventArgs errorArg = new Interface.AsyncSocketErrorEventArgs((int)e_GAME.sGAME_ANS_FRIENDLY_MATCH_ROOM_WAITPLAYERJOIN, e.ToString(), e);
                ErrorOccured(errorArg);
            }
        }
    }

    /// <summary>
    /// Same layout as sGAME_ANS_FRIENDLY_MATCH_ROOM_WAITPLAYERJOIN, except that myObserverInfo
    /// takes the place of waitplayerJoinInfo and there are no trailing etcInfiniteItem records.
    /// </summary>
    public class sGAME_ANS_ROOM_OBSERVER_TRESPASS : Interface.AsyncSocketClass
    {
        public byte ack;
        public UInt16 err;

        public FRIENDLY_ROOM_INFO_EX roomInfo;

        public byte startPlayerCount;
        public byte holeStartPlayableCharCount;
        public byte startHoleIndex;
        public byte holeArrayIndex;

        public byte envTimeZone;
        public sbyte envTemperature;
        public sbyte envHumidity;
        public Int16 envWindPower;
        public Int16 envWindDirection;
        public byte envHolecupIndex;

        public OBSERVERJOIN_INFO myObserverInfo;
        public Int16 myStartHoleIdx;

        public byte playerCount;

        public JOIN_INFO[] joinInfo;
        public Int32 turnUniqueId;

        public byte roomState;
        public DBTIMESTAMP startTime;

        public GAMEHISTORY_INFO[] gameHistory = null;

        public sGAME_ANS_ROOM_OBSERVER_TRESPASS(Interface.AsyncSocketErrorEventHandler handler)
        {
            int i = 0;

            roomInfo = new FRIENDLY_ROOM_INFO_EX();
            myObserverInfo = new OBSERVERJOIN_INFO();

            joinInfo = new JOIN_INFO[10];
            for (i = 0; i < 10; i++)
                joinInfo[i] = new JOIN_INFO();

            gameHistory = new GAMEHISTORY_INFO[10];
            for (i = 0; i < 10; i++)
                gameHistory[i] = new GAMEHISTORY_INFO();

            startTime = new DBTIMESTAMP();

            OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int pos = 0;
            try
            {
                Int32 i = 0;
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref err);
                roomInfo.ParseByteStream(ref stream, ref pos);

                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref startPlayerCount);
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref holeStartPlayableCharCount);
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref startHoleIndex);
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref holeArrayIndex);

                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref envTimeZone);
                CONVERT_DATA.StreamToSByte(ref stream, ref pos, ref envTemperature);
                CONVERT_DATA.StreamToSByte(ref stream, ref pos, ref envHumidity);
                CONVERT_DATA.StreamToShort(ref stream, ref pos, ref envWindPower);
                CONVERT_DATA.StreamToShort(ref stream, ref pos, ref envWindDirection);
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref envHolecupIndex);

                // The observer record sits where the waiting message has its WAITPLAYERJOIN_INFO,
                // so both messages keep the same offsets up to this point.
                myObserverInfo.ParseByteStream(ref stream, ref pos);
                CONVERT_DATA.StreamToShort(ref stream, ref pos, ref myStartHoleIdx);
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref playerCount);

                for (i = 0; i < 10; i++)
                {
                    joinInfo[i].ParseByteStream(ref stream, ref pos);
                }

                CONVERT_DATA.StreamToInt(ref stream, ref pos, ref turnUniqueId);

                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref roomState);
                startTime.ParseByteStream(ref stream, ref pos);

                // The message ends after the ten history records.
                for (i = 0; i < 10; i++)
                {
                    gameHistory[i].ParseByteStream(ref stream, ref pos);
                }

            }
            catch (Exception e)
            {
                Interface.AsyncSocketErrorEventArgs errorArg = new Interface.AsyncSocketErrorEventArgs((int)e_GAME.sGAME_ANS_ROOM_OBSERVER_TRESPASS, e.ToString(), e);
                ErrorOccured(errorArg);
            }
        }
    }
}
