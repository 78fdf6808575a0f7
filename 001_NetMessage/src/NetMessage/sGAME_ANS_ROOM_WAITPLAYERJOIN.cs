/*
 * Decodes a large room snapshot reply: room info, start and hole values, environment values,
 * wait-join info, ten JOIN_INFO entries, turn and room state, ten history records, ten win
 * streaks, fourteen item records and a start time. The constructor allocates every array slot so
 * that ParseByteStream can fill the existing objects in place. All counts are fixed, so the stream
 * always carries every slot. Everything is read through one offset, which makes the order of calls
 * in ParseByteStream the byte layout. A failure anywhere is reported through ErrorOccured with
 * code 22090.
 */
using System;
using Interface;

namespace NetMessage
{
    public class sGAME_ANS_ROOM_WAITPLAYERJOIN : AsyncSocketClass
    {
        public byte ack;
        public ushort err;

        public ROOM_INFO roomInfo = new ROOM_INFO();

        public byte startPlayerCount;
        public byte holeStartPlayableCharCount;
        public byte startHoleIndex;
        public byte holeArrayIndex;
        public byte envTimeZone;
        public sbyte envTemperature;
        public sbyte envHumidity;
        public short envWindPower;
        public short envWindDirection;
        public byte envHolecupIndex;

        public WAITPLAYERJOIN_INFO waitplayerJoinInfo = new WAITPLAYERJOIN_INFO();

        public short myStartHoleIdx;
        public byte playerCount;
        public JOIN_INFO[] joinInfo = new JOIN_INFO[10];

        public int turnUniqueId;
        public byte roomState;
        public uint currHolePlaytime;

        public GAMEHISTORY_INFO[] gameHistory = new GAMEHISTORY_INFO[10];

        public int[] currentWinningStreaks;
        public EXPENDETCINFINITEITEM[] etcInfiniteItem = new EXPENDETCINFINITEITEM[14];
        public DBTIMESTAMP startTime = new DBTIMESTAMP();

        public sGAME_ANS_ROOM_WAITPLAYERJOIN(AsyncSocketErrorEventHandler handler)
        {
            int i = 0;
            // The constructor replaces the objects and arrays created by the field initializers
            // with fresh ones, so every slot holds an object before the first parse.
            roomInfo = new ROOM_INFO();
            this.waitplayerJoinInfo = new WAITPLAYERJOIN_INFO();

            this.joinInfo = new JOIN_INFO[10];
            i = 0;
            while (i < 10)
            {
                this.joinInfo[i] = new JOIN_INFO();
                i++;
            }

            this.gameHistory = new GAMEHISTORY_INFO[10];
            i = 0;
            while (i < 10)
            {
                this.gameHistory[i] = new GAMEHISTORY_INFO();
                i++;
            }

            // The array has ten entries to match the ten ints ParseByteStream reads. That loop
            // indexes the array directly, so a shorter array would throw there and the exception
            // would be reported as a parse error.
            this.currentWinningStreaks = new int[10];
            Array.Clear(currentWinningStreaks, 0, 10);

            // The array has fourteen slots to match the fourteen EXPENDETCINFINITEITEM records
            // ParseByteStream reads into them.
            this.etcInfiniteItem = new EXPENDETCINFINITEITEM[14];
			i = 0;
            while (i < 14)
            {
                this.etcInfiniteItem[i] = new EXPENDETCINFINITEITEM();
                i++;
            }

            OnError += handler;
        }
        public void ParseByteStream(ref byte[] stream)
        {
            int idx = 0;

            try
            {
                int i;

                CONVERT_DATA.StreamToByte(ref stream, ref idx, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref idx, ref err);

                // ROOM_INFO reads its own fields and leaves idx at the first byte of
                // startPlayerCount.
                this.roomInfo.ParseByteStream(ref stream, ref idx); 

                CONVERT_DATA.StreamToByte(ref stream, ref idx, ref this.startPlayerCount);
                CONVERT_DATA.StreamToByte(ref stream, ref idx, ref this.holeStartPlayableCharCount);
                CONVERT_DATA.StreamToByte (ref stream, ref idx, ref this.startHoleIndex);
                CONVERT_DATA.StreamToByte(ref stream, ref idx, ref this.holeArrayIndex);
                CONVERT_DATA.StreamToByte(ref stream, ref idx, ref this.envTimeZone);
                // Temperature and humidity are read as signed bytes and the wind values as signed
                // shorts, so negative values are kept.
                CONVERT_DATA.StreamToSByte(ref stream, ref idx, ref this.envTemperature);
                CONVERT_DATA.StreamToSByte(ref stream, ref idx, ref this.envHumidity);
                CONVERT_DATA.StreamToShort(ref stream, ref idx, ref this.envWindPower);
                CONVERT_DATA.StreamToShort(ref stream, ref idx, ref this.envWindDirection);
                CONVERT_DATA.StreamToByte(ref stream, ref idx, ref this.envHolecupIndex);
        
                this.waitplayerJoinInfo.ParseByteStream(ref stream, ref idx);

                CONVERT_DATA.StreamToShort (ref stream, ref idx, ref this.myStartHoleIdx);
                CONVERT_DATA.StreamToByte(ref stream, ref idx, ref this.playerCount);
                
                // All ten entries are read whatever playerCount says, so where turnUniqueId starts
                // does not depend on how many players are present.
                for (i = 0; i < 10; i++)
                {
                    this.joinInfo[i].ParseByteStream(ref stream, ref idx);
                }

                CONVERT_DATA.StreamToInt (ref stream, ref idx, ref this.turnUniqueId);
                CONVERT_DATA.StreamToByte(ref stream, ref idx, ref this.roomState);
                CONVERT_DATA.StreamToUInt (ref stream, ref idx, ref this.currHolePlaytime);
            
                for (i = 0; i < 10; i++)
                {
                    this.gameHistory[i].ParseByteStream(ref stream, ref idx);
                }

                for (i = 0; i < 10; i++)
                {
                    // Each int is written into its array slot by reference, with no temporary
                    // variable.
                    CONVERT_DATA.StreamToInt(ref stream, ref idx, ref this.currentWinningStreaks[i]);
                }

                for (i = 0; i < 14; i++)
                {
                    this.etcInfiniteItem[i].ParseByteStream(ref stream, ref idx);
                }
                // startTime is the last field. It parses into the DBTIMESTAMP created by its field
                // initializer, which the constructor does not replace.
                startTime.ParseByteStream(ref stream, ref idx);
            }
            catch (Exception ex)
            {
                AsyncSocketErrorEventArgs ex2 = new AsyncSocketErrorEventArgs(22090, ex.ToString(), ex);
                this.ErrorOccured(ex2);
            }
        } 
    }
}
