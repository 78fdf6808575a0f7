/*
 * Parses the reply an observer gets on entering a room: status, room info, start and hole indexes,
 * environment values, the observer's own record, ten player records, a turn id, a start time and
 * ten history records. Arrays and nested objects are built once in the constructor and refilled in
 * place on every parse, so a caller holding references to them sees the new data after the next
 * parse. Every reader shares one pos that starts at 0, so the read order here is the wire layout.
 */
using System;
using System.Net.Sockets;
using Interface;

namespace NetMessage
{
    public class sGAME_ANS_ROOM_OBSERVER_TRESPASS_V2 : AsyncSocketClass
    {
        public byte ack;
        public ushort err;
        public ROOM_INFO_V2 roomInfo;
        public byte startPlayerCount;
        public byte holeStartPlayableCharCount;
        public byte startHoleIndex;
        public byte holeArrayIndex;
        public byte envTimeZone;
        /// <summary>
        /// envTemperature and envHumidity are signed bytes and can be negative.
        /// </summary>
        public SByte envTemperature;
        public SByte envHumidity;
        public short envWindPower; // 바람세기.
        public short envWindDirection; // 바람방향.
        public byte envHolecupIndex;
        public OBSERVERJOIN_INFO myObserverInfo;
        /// <summary>
        /// myStartHoleIdx is read through the short reader, unlike the single-byte startHoleIndex,
        /// so the two are not interchangeable in the layout.
        /// </summary>
        public short myStartHoleIdx;
        public byte playerCount;
        public JOIN_INFO[] joinInfo;
        public int turnUniqueId;
        public DBTIMESTAMP startTime;
        public GAMEHISTORY_INFO[] gameHistory;

        public sGAME_ANS_ROOM_OBSERVER_TRESPASS_V2(AsyncSocketErrorEventHandler handler)
        {
            int i = 0;
            this.roomInfo = new ROOM_INFO_V2();
            this.myObserverInfo = new OBSERVERJOIN_INFO();
            this.joinInfo = new JOIN_INFO[10];
            for (i = 0; i < 10; i++)
            {
                this.joinInfo[i] = new JOIN_INFO();
            }
            // The ten history slots match the ten records ParseByteStream reads. A smaller array
            // would throw partway through the parse.
            this.gameHistory = new GAMEHISTORY_INFO[10];
            for (i = 0; i < 10; i++)
            {
                this.gameHistory[i] = new GAMEHISTORY_INFO();
            }
            this.startTime = new DBTIMESTAMP();
            base.OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int pos = 0;

            try
            {
                int i = 0;
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref this.ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref this.err);
                this.roomInfo.ParseByteStream(ref stream, ref pos);
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref this.startPlayerCount);
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref this.holeStartPlayableCharCount);
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref this.startHoleIndex);
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref this.holeArrayIndex);
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref this.envTimeZone);
                CONVERT_DATA.StreamToSByte(ref stream, ref pos, ref this.envTemperature);
                CONVERT_DATA.StreamToSByte(ref stream, ref pos, ref this.envHumidity);
                CONVERT_DATA.StreamToShort(ref stream, ref pos, ref this.envWindPower);
                CONVERT_DATA.StreamToShort(ref stream, ref pos, ref this.envWindDirection);
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref this.envHolecupIndex);
                this.myObserverInfo.ParseByteStream(ref stream, ref pos);
                CONVERT_DATA.StreamToShort(ref stream, ref pos, ref this.myStartHoleIdx);
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref this.playerCount);
                // All ten join records are read whatever playerCount or startPlayerCount hold, so
                // turnUniqueId always follows a fixed-size block.
                for (i = 0; i < 10; i++)
                {
                    this.joinInfo[i].ParseByteStream(ref stream, ref pos);
                }
                CONVERT_DATA.StreamToInt(ref stream, ref pos, ref this.turnUniqueId);
                this.startTime.ParseByteStream(ref stream, ref pos);
                for (i = 0; i < 10; i++)
                {
                    this.gameHistory[i].ParseByteStream(ref stream, ref pos);
                }
            }
            catch (Exception ex)
            {
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(22523, ex.ToString(), ex);
                this.ErrorOccured(e);
            }
        }
    }
}
