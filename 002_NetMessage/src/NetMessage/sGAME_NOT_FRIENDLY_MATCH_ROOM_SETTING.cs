/*
 * Parses a friendly-match room-setting notice that carries one ROOM_INFO_V2 record, read from
 * offset 0. The record object is created once and refilled on each parse.
 */
using System;
using System.Net.Sockets;
using Interface;

namespace NetMessage
{
    public class sGAME_NOT_FRIENDLY_MATCH_ROOM_SETTING : AsyncSocketClass
    {
        public ROOM_INFO_V2 roomInfo;

        public sGAME_NOT_FRIENDLY_MATCH_ROOM_SETTING(AsyncSocketErrorEventHandler handler)
        {
            this.roomInfo = new ROOM_INFO_V2();
            base.OnError += handler;
        }
        public void ParseByteStream(ref byte[] stream)
        {
            int pos = 0;

            try
            {
                this.roomInfo.ParseByteStream(ref stream, ref pos);
            }
            catch (Exception ex)
            {
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(23237, ex.ToString(), ex);
                this.ErrorOccured(e);
            }
        }
    }
}
