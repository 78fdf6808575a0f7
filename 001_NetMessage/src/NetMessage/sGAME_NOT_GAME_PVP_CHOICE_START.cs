/*
 * Decodes the notice that starts a PvP choice round: three bytes for nextPvpRound, pvpRoundResult
 * and lastChance, then myLadderPoint as a signed int. The fields are read in that order from the
 * buffer's start, and any failure goes to ErrorOccured with code 23019.
 */
using System;
using Interface;

namespace NetMessage
{
    public class sGAME_NOT_GAME_PVP_CHOICE_START : AsyncSocketClass, I_PARSE_STREAM
    {
        public byte nextPvpRound;
        public byte pvpRoundResult;
        public byte lastChance;
        public int myLadderPoint;

        public sGAME_NOT_GAME_PVP_CHOICE_START (AsyncSocketErrorEventHandler handler)  { this.OnError += handler; }

        public void ParseByteStream(ref byte[] stream)
        {
            int idx = 0;

            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref idx, ref this.nextPvpRound);
                CONVERT_DATA.StreamToByte(ref stream, ref idx, ref this.pvpRoundResult);
                CONVERT_DATA.StreamToByte(ref stream, ref idx, ref this.lastChance);
                CONVERT_DATA.StreamToInt(ref stream, ref idx, ref myLadderPoint);
            }
            catch (Exception ex)
            {
                AsyncSocketErrorEventArgs ex2 = new AsyncSocketErrorEventArgs(23019, ex.ToString(), ex);
                this.ErrorOccured(ex2);
            }
        } 
    }
}
