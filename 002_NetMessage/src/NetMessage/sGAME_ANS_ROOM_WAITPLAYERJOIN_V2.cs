/*
 * Parses the wait-player join reply: status, room info, start and hole indexes, environment
 * values, a WAITPLAYERJOIN_INFO record, ten join records, a turn id, a start time, ten history
 * records, fourteen item records and three position ids. Up to gameHistory, the field sequence
 * matches sGAME_ANS_ROOM_OBSERVER_TRESPASS_V2, except that waitplayerJoinInfo takes the place of
 * the observer record. All arrays and nested objects are allocated once in the constructor and
 * refilled in place. One pos runs through every reader, starting from offset 0.
 */
using System;
using System.Net.Sockets;
using Interface;

namespace NetMessage
{
    public class sGAME_ANS_ROOM_WAITPLAYERJOIN_V2 : AsyncSocketClass
    {
        public byte ack;
        public ushort err;
        public ROOM_INFO_V2 roomInfo;
        public byte startPlayerCount;
        public byte holeStartPlayableCharCount;
        public byte startHoleIndex;
        public byte holeArrayIndex;
        public byte envTimeZone;
        public SByte envTemperature;
        public SByte envHumidity;
        public short envWindPower; // 바람세기.
        public short envWindDirection; // 바람방향.
        public byte envHolecupIndex;
        public WAITPLAYERJOIN_INFO waitplayerJoinInfo;
        public short myStartHoleIdx;
        public byte playerCount;
        public JOIN_INFO[] joinInfo;
        public int turnUniqueId;
        public DBTIMESTAMP startTime;
        public GAMEHISTORY_INFO[] gameHistory;
        public EXPENDETCINFINITEITEM[] etcInfiniteItem;
        public int[] positionIdSet;

        public sGAME_ANS_ROOM_WAITPLAYERJOIN_V2(AsyncSocketErrorEventHandler handler)
        {
            int i = 0;
            this.roomInfo = new ROOM_INFO_V2();
            this.waitplayerJoinInfo = new WAITPLAYERJOIN_INFO();
            this.joinInfo = new JOIN_INFO[10];
            for (i = 0; i < 10; i++)
            {
                this.joinInfo[i] = new JOIN_INFO();
            }
            this.gameHistory = new GAMEHISTORY_INFO[10];
            for (i = 0; i < 10; i++)
            {
                this.gameHistory[i] = new GAMEHISTORY_INFO();
            }
            // The sizes 10, 14 and 3 must match the loop bounds in ParseByteStream. A smaller
            // array would throw partway through the parse, and a larger one would leave slots that
            // are never filled.
            this.etcInfiniteItem = new EXPENDETCINFINITEITEM[14];
            for (i = 0; i < 14; i++)
            {
                this.etcInfiniteItem[i] = new EXPENDETCINFINITEITEM();
            }
            this.startTime = new DBTIMESTAMP();
            this.positionIdSet = new int[3];
            System.Array.Clear(this.positionIdSet, 0, 3);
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
                // This record sits between envHolecupIndex and myStartHoleIdx. Its size comes from
                // WAITPLAYERJOIN_INFO's own parser, so a change there moves every later field.
                this.waitplayerJoinInfo.ParseByteStream(ref stream, ref pos);
                CONVERT_DATA.StreamToShort(ref stream, ref pos, ref this.myStartHoleIdx);
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref this.playerCount);
                // All ten join records are read whatever playerCount holds.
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
                // The trailing blocks are read in fixed counts, fourteen item records and then
                // three ints, and no count field read here controls them.
                for (i = 0; i < 14; i++)
                {
                    this.etcInfiniteItem[i].ParseByteStream(ref stream, ref pos);
                }
                for (i = 0; i < 3; i++)
                {
                    // Each int is written straight into its array slot by ref, so positionIdSet
                    // keeps the same array instance across parses.
                    CONVERT_DATA.StreamToInt(ref stream, ref pos, ref this.positionIdSet[i]);
                }
            }
            catch (Exception ex)
            {
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(22522, ex.ToString(), ex);
                this.ErrorOccured(e);
            }
        }
    }
}
