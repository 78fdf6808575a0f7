/////////////////////////////////////////////////////////////////
// sGAME_ANS_FRIENDLY_MATCH_ROOM_LIST
/////////////////////////////////////////////////////////////////

using System;
using System.Net.Sockets;


using Interface;

namespace NetMessage
{
    /// <summary>
    /// Decodes one reply of the friendly match room list. It reads ack, err and a totalRoomCount
    /// int, followed by four fixed _DATA entries. Each entry reads channelId, playerCount and a
    /// nested ROOM_INFO_V2, all from the same advancing position.
    /// </summary>
    public class sGAME_ANS_FRIENDLY_MATCH_ROOM_LIST : AsyncSocketClass
    {
        public byte ack;
        public UInt16 err;
        public int totalRoomCount;
        public _DATA[] roomList;
  

        /***********************생성자***********************************/
        public sGAME_ANS_FRIENDLY_MATCH_ROOM_LIST(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
            // Four slots are allocated once and refilled on every parse.
            roomList = new _DATA[4];
            for (int i = 0; i < 4; i++)
                roomList[i] = new _DATA();
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int pos = 0;
            
            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref err);
                CONVERT_DATA.StreamToInt(ref stream, ref pos, ref totalRoomCount);
                // This loop always reads four entries. totalRoomCount does not limit how many are
                // parsed, so slots past the real rooms hold whatever the stream contains.
                for (int i = 0; i < 4; i++)
                    roomList[i].ParseByteStream(ref stream, ref pos);
            }
            catch (Exception error)
            {
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(PROTOCOL.GAME_ANS_FRIENDLY_MATCH_ROOM_LIST, error.ToString(), error);
                base.ErrorOccured(e);
            }
        }

        /// <summary>
        /// One room entry in the list. Its parse continues from the caller's pos and leaves pos
        /// just after the room info.
        /// </summary>
        public class _DATA
        {
            public int channelId;
            public int playerCount;
            public ROOM_INFO_V2 roomInfo;

            public _DATA()
            {
                // Created here so roomInfo.ParseByteStream can fill it in place.
                roomInfo = new ROOM_INFO_V2();
            }

            /// <summary>
            /// The order channelId, playerCount, roomInfo must match the stream layout.
            /// </summary>
            public void ParseByteStream(ref byte[] stream, ref int pos)
            {
                CONVERT_DATA.StreamToInt(ref stream, ref pos, ref channelId);
                CONVERT_DATA.StreamToInt(ref stream, ref pos, ref playerCount);
                roomInfo.ParseByteStream(ref stream, ref pos);
            }
        
        }


    }
}
