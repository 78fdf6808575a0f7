/*
 * Decodes the tour info answer in a fixed order: ack, err, tour id and week ints, a grade byte, a
 * course select int, a reward byte, then 3 TOURNEY_ROUND entries for the player and 20
 * TOURNEY_CHAR entries for other entrants. Both arrays are allocated once and refilled in place on
 * each parse.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// The current tour: ids, the player's rounds and the other entrants with their rounds.
    /// </summary>
    public class sGAME_ANS_TOUR_INFO : Interface.AsyncSocketClass
    {
        public byte ack;
        public ushort err;
        public int tourId;
        public int tourWeek;
        public byte tourGrade;
        public int courseSelectId;
        public byte recvReward;
        public TOURNEY_ROUND[] myTourneyInfo;
        public TOURNEY_CHAR[] tourneyInfo;

        public sGAME_ANS_TOUR_INFO(Interface.AsyncSocketErrorEventHandler handler)
        {
            // Sizes 3 and 20 here must match the loop bounds in ParseByteStream, or the loops
            // index past the arrays or leave slots unread.
            myTourneyInfo = new TOURNEY_ROUND[3];
            for (int i = 0; i < 3; i++)
            {
                myTourneyInfo[i] = new TOURNEY_ROUND();
            }
            tourneyInfo = new TOURNEY_CHAR[20];
            for (int i = 0; i < 20; i++)
            {
                tourneyInfo[i] = new TOURNEY_CHAR();
            }
            this.OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int start_index = 0;
            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref start_index, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref start_index, ref err);
                CONVERT_DATA.StreamToInt(ref stream, ref start_index, ref tourId);
                CONVERT_DATA.StreamToInt(ref stream, ref start_index, ref tourWeek);
                CONVERT_DATA.StreamToByte(ref stream, ref start_index, ref tourGrade);
                CONVERT_DATA.StreamToInt(ref stream, ref start_index, ref courseSelectId);
                CONVERT_DATA.StreamToByte(ref stream, ref start_index, ref recvReward);
                // No count is sent for either list, so all 3 rounds and then all 20 entrants are
                // read every time; the rounds must precede the entrants on the wire.
                for (int i = 0; i < 3; i++)
                {
                    myTourneyInfo[i].ParseByteStream(ref stream, ref start_index);
                }
                for (int i = 0; i < 20; i++)
                {
                    tourneyInfo[i].ParseByteStream(ref stream, ref start_index);
                }
            }
            catch (Exception ex)
            {
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(22347, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }
}
