/*
 * Sends the friendly-match room settings: tournamentId, five byte settings and four flags,
 * serialized in declaration order into a zeroed 10240-byte buffer. The buffer is then handed to
 * Send with the written length as the payload size.
 */
using System;
using System.Net.Sockets;
using Interface;

namespace NetMessage
{
    public class sGAME_REQ_FRIENDLY_MATCH_ROOM_SETTING : AsyncSocketClass
    {
        /// <summary>
        /// Written as a ushort, so only values from 0 to 65535 can be sent.
        /// </summary>
        public ushort tournamentId;
        public byte courseId;
        public byte gameMode;
        public byte holeCount;
        public byte teeId;
        public byte distanceId;
        public bool itemUse;
        public bool skillUse;
        public bool observe;
        public bool publicRoom;

        public sGAME_REQ_FRIENDLY_MATCH_ROOM_SETTING(AsyncSocketErrorEventHandler handler)
        {
            base.OnError += handler;
        }
        public void MakeByteStream(CClient client)
        {
            byte[] stream = new byte[10240];
            int pos = 0;
            System.Array.Clear(stream, 0, 10240);

            // This write order is the wire layout the receiver reads. Reordering these calls or
            // changing a field's type shifts every field after it.
            CONVERT_DATA.UShortToStream(ref stream, ref pos, this.tournamentId);
            CONVERT_DATA.ByteToStream(ref stream, ref pos, this.courseId);
            CONVERT_DATA.ByteToStream(ref stream, ref pos, this.gameMode);
            CONVERT_DATA.ByteToStream(ref stream, ref pos, this.holeCount);
            CONVERT_DATA.ByteToStream(ref stream, ref pos, this.teeId);
            CONVERT_DATA.ByteToStream(ref stream, ref pos, this.distanceId);
            CONVERT_DATA.BoolToStream(ref stream, ref pos, this.itemUse);
            CONVERT_DATA.BoolToStream(ref stream, ref pos, this.skillUse);
            CONVERT_DATA.BoolToStream(ref stream, ref pos, this.observe);
            CONVERT_DATA.BoolToStream(ref stream, ref pos, this.publicRoom);

            // Only Send sits inside the try. A false return is turned into an exception and
            // reported with id 21508, while errors from the writes above propagate to the caller.
            try
            {
                bool ret = client.Send(20000, pos, 21508, stream);
                if (ret == false)
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
            }
            catch (Exception ex)
            {
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(21508, ex.ToString(), ex);
                this.ErrorOccured(e);
            }
        }
    }
}
