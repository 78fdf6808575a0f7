/////////////////////////////////////////////////////////////////
// sGAME_ANS_FRIENDLY_MATCH_ROOM_CREATE
/////////////////////////////////////////////////////////////////

using System;
using System.Net.Sockets;


using Interface;

namespace NetMessage
{
    /// <summary>
    /// Decodes the reply to creating a friendly match room. It reads ack and err, then a
    /// ROOM_INFO_V2 and a JOIN_INFO. Each nested object parses itself from the shared position.
    /// </summary>
    public class sGAME_ANS_FRIENDLY_MATCH_ROOM_CREATE : AsyncSocketClass
    {
        public byte ack;
        public UInt16 err;
        public ROOM_INFO_V2 roomInfo;
        public JOIN_INFO joinInfo;
  

        /***********************생성자***********************************/
        public sGAME_ANS_FRIENDLY_MATCH_ROOM_CREATE(AsyncSocketErrorEventHandler handler)
        {
            // Both nested objects are built once here. Without them, the parse calls below would
            // throw on null, and that error would be reported rather than thrown.
            roomInfo = new ROOM_INFO_V2();
            joinInfo = new JOIN_INFO();
            OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int pos = 0;
            
            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref err);
                // roomInfo must be read before joinInfo because both advance the same pos.
                roomInfo.ParseByteStream(ref stream, ref pos);
                joinInfo.ParseByteStream(ref stream, ref pos);
            }
            catch (Exception error)
            {
                // Any failure in the nested parses also ends up here, tagged with this protocol
                // id.
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(PROTOCOL.GAME_ANS_FRIENDLY_MATCH_ROOM_CREATE, error.ToString(), error);
                base.ErrorOccured(e);
            }
        }

    }
}
