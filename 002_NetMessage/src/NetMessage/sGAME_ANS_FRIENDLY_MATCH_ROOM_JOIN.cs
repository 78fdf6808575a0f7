/////////////////////////////////////////////////////////////////
// sGAME_ANS_FRIENDLY_MATCH_ROOM_JOIN
/////////////////////////////////////////////////////////////////

using System;
using System.Net.Sockets;


using Interface;

namespace NetMessage
{
    /// <summary>
    /// Decodes the reply to joining a friendly match room. It reads ack and err, then the room's
    /// ROOM_INFO_V2 and a JOIN_INFO stored in myJoinInfo. Each nested object parses itself from the
    /// shared position.
    /// </summary>
    public class sGAME_ANS_FRIENDLY_MATCH_ROOM_JOIN : AsyncSocketClass
    {
        public byte ack;
        public UInt16 err;
        public ROOM_INFO_V2 roomInfo;
        public JOIN_INFO myJoinInfo;
  

        /***********************생성자***********************************/
        public sGAME_ANS_FRIENDLY_MATCH_ROOM_JOIN(AsyncSocketErrorEventHandler handler)
        {
            // Both nested objects are allocated once here so the parse can fill them in place.
            // Without them, the parse would hit a null reference, which the catch would report.
            roomInfo = new ROOM_INFO_V2();
            myJoinInfo = new JOIN_INFO();
            OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int pos = 0;
            
            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref err);
                // The order matters: roomInfo comes before myJoinInfo in the stream, and both use
                // the same pos.
                roomInfo.ParseByteStream(ref stream, ref pos);
                myJoinInfo.ParseByteStream(ref stream, ref pos);
            }
            catch (Exception error)
            {
                // Errors are reported with this protocol's id and are not rethrown.
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(PROTOCOL.GAME_ANS_FRIENDLY_MATCH_ROOM_JOIN, error.ToString(), error);
                base.ErrorOccured(e);
            }
        }

    }
}
