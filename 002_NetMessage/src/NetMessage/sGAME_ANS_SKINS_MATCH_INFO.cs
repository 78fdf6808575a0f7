/////////////////////////////////////////////////////////////////
// sGAME_ANS_SKINS_MATCH_INFO
/////////////////////////////////////////////////////////////////

using System;
using System.Net.Sockets;


using Interface;

namespace NetMessage
{
    /// <summary>
    /// Decodes the skins match info reply: ack, err, then tournamentIndex as a UInt16 and teeId as
    /// an int.
    /// </summary>
    public class sGAME_ANS_SKINS_MATCH_INFO : AsyncSocketClass
    {
        public byte ack;
        public UInt16 err;
        public UInt16 tournamentIndex;
        public int teeId;
        
        /***********************생성자***********************************/
        public sGAME_ANS_SKINS_MATCH_INFO(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        /****************************************************************/
        /*****                 Class Members                       ******/
        /****************************************************************/
        public void ParseByteStream(ref byte[] stream)
        {
            // Every call starts from index 0 and overwrites all four fields in place.
            int pos=0;

            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref err);
                // tournamentIndex uses the ushort reader and teeId the int reader. Each must match
                // what the sender writes, or every later read shifts.
                CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref tournamentIndex);
                CONVERT_DATA.StreamToInt(ref stream, ref pos, ref teeId);
            }
            catch (Exception error)
            {
                // If parsing stops early, later fields keep their previous values and the error is
                // reported under this protocol id.
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(PROTOCOL.GAME_ANS_SKINS_MATCH_INFO, error.ToString(), error);
                base.ErrorOccured(e);
            }
        }
    }
}
