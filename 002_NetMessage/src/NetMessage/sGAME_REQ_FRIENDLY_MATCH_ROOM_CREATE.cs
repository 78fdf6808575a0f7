/////////////////////////////////////////////////////////////////
// sGAME_REQ_FRIENDLY_MATCH_ROOM_CREATE
/////////////////////////////////////////////////////////////////

using System;
using System.Net.Sockets;


using Interface;

namespace NetMessage
{
    /// <summary>
    /// Builds and sends a friendly match room creation request. The ten public fields are set by
    /// the caller and written in declaration order: tournamentId as a ushort, then five single
    /// bytes, then four bools. Send is then given the final pos as the body length.
    /// </summary>
    public class sGAME_REQ_FRIENDLY_MATCH_ROOM_CREATE : AsyncSocketClass
    {
        public UInt16 tournamentId;
        public byte courseId;
        public byte gameMode;
        public byte holeCount;
        public byte teeId;
        public byte distanceId;
        public bool itemUse;
        public bool skillUse;
        public bool observe;
        public bool publicRoom;

 
        /***********************생성자***********************************/
        public sGAME_REQ_FRIENDLY_MATCH_ROOM_CREATE(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        
        /****************************************************************/
        /******               Class  Members                **************/
        /****************************************************************/
        public void MakeByteStream(CClient client)
        {
            byte[] stream = new byte[10240];
            int pos = 0;

            Array.Clear(stream, 0, 10240);
            // These writes run before the try, so an exception from them reaches the caller and is
            // not passed to ErrorOccured.
            CONVERT_DATA.UShortToStream(ref stream, ref pos, tournamentId);
            CONVERT_DATA.ByteToStream(ref stream, ref pos, courseId);
            CONVERT_DATA.ByteToStream(ref stream, ref pos, gameMode);
            CONVERT_DATA.ByteToStream(ref stream, ref pos, holeCount);
            CONVERT_DATA.ByteToStream(ref stream, ref pos, teeId);
            CONVERT_DATA.ByteToStream(ref stream, ref pos, distanceId);
            // The four flags follow distanceId in this fixed order. The receiver reads by
            // position, so reordering them changes their meaning.
            CONVERT_DATA.BoolToStream(ref stream, ref pos, itemUse);
            CONVERT_DATA.BoolToStream(ref stream, ref pos, skillUse);
            CONVERT_DATA.BoolToStream(ref stream, ref pos, observe);
            CONVERT_DATA.BoolToStream(ref stream, ref pos, publicRoom);

            try
            {
                // Only Send and its false result are covered by the catch below.
                if (!client.Send((int)eSERVER_TYPE.SERVER_GAME, pos, PROTOCOL.GAME_REQ_FRIENDLY_MATCH_ROOM_CREATE, stream))
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
            }
            catch (Exception error)
            {
                // A failed send is reported with this protocol id.
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(PROTOCOL.GAME_REQ_FRIENDLY_MATCH_ROOM_CREATE, error.ToString(), error);
                base.ErrorOccured(e);
            }
        }

    }
}
