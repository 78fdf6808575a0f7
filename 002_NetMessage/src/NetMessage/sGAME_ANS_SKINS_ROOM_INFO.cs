/////////////////////////////////////////////////////////////////
// sGAME_ANS_SKINS_ROOM_INFO
/////////////////////////////////////////////////////////////////

using System;
using System.Net.Sockets;


using Interface;

namespace NetMessage
{
    /// <summary>
    /// Decodes the skins room info reply: ack and err, then tournamentIndex as a UInt16, followed
    /// by channelIndex and roomIndex as ints.
    /// </summary>
    public class sGAME_ANS_SKINS_ROOM_INFO : AsyncSocketClass
    {
        public byte ack;
        public UInt16 err;
        public UInt16 tournamentIndex;
        public int channelIndex;
        public int roomIndex;
  

        /***********************생성자***********************************/
        public sGAME_ANS_SKINS_ROOM_INFO(AsyncSocketErrorEventHandler handler)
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
                // The three location values are read in the order tournamentIndex, channelIndex,
                // roomIndex, each advancing the same pos.
                CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref tournamentIndex);
                CONVERT_DATA.StreamToInt(ref stream, ref pos, ref channelIndex);
                CONVERT_DATA.StreamToInt(ref stream, ref pos, ref roomIndex);
            }
            catch (Exception error)
            {
                // Read errors are not thrown to the caller; they are raised through
                // base.ErrorOccured with this protocol's id.
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(PROTOCOL.GAME_ANS_SKINS_ROOM_INFO, error.ToString(), error);
                base.ErrorOccured(e);
            }
        }

    }
}
