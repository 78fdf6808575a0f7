/////////////////////////////////////////////////////////////////
// sGAME_REQ_FRIENDLY_MATCH_ROOM_LIST
/////////////////////////////////////////////////////////////////

using System;
using System.Net.Sockets;


using Interface;

namespace NetMessage
{
    /// <summary>
    /// Sends a friendly match room list request. The body is pageIndex, mode, observer and
    /// distance, written in that order; the caller sets these fields beforehand.
    /// </summary>
    public class sGAME_REQ_FRIENDLY_MATCH_ROOM_LIST : AsyncSocketClass
    {
        public byte pageIndex;
        public byte mode;
        public bool observer;
        public float distance;
 
        /***********************생성자***********************************/
        public sGAME_REQ_FRIENDLY_MATCH_ROOM_LIST(AsyncSocketErrorEventHandler handler)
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
            // Field writes run before the try, so a failure in them propagates to the caller
            // instead of reaching ErrorOccured.
            CONVERT_DATA.ByteToStream(ref stream, ref pos, pageIndex);
            CONVERT_DATA.ByteToStream(ref stream, ref pos, mode);
            CONVERT_DATA.BoolToStream(ref stream, ref pos, observer);
            // distance is written last with the float writer, so pos ends just past it and that
            // total is the body length.
            CONVERT_DATA.FloatToStream(ref stream, ref pos, distance);

            try
            {
                // A false result from Send is thrown and then caught just below.
                if (!client.Send((int)eSERVER_TYPE.SERVER_GAME, pos, PROTOCOL.GAME_REQ_FRIENDLY_MATCH_ROOM_LIST, stream))
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
            }
            catch (Exception error)
            {
                // The failed send is reported through base.ErrorOccured with this protocol id.
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(PROTOCOL.GAME_REQ_FRIENDLY_MATCH_ROOM_LIST, error.ToString(), error);
                base.ErrorOccured(e);
            }
        }
    }
}
