/*
 * Parses a friendly-match room-join notice that carries one JOIN_INFO record, read from offset 0.
 * The record object is created once and refilled on each parse.
 */
using System;
using System.Net.Sockets;
using Interface;

namespace NetMessage
{
    public class sGAME_NOT_FRIENDLY_MATCH_ROOM_JOIN : AsyncSocketClass
    {
        public JOIN_INFO joinInfo;

        public sGAME_NOT_FRIENDLY_MATCH_ROOM_JOIN(AsyncSocketErrorEventHandler handler)
        {
            this.joinInfo = new JOIN_INFO();
            base.OnError += handler;
        }
        public void ParseByteStream(ref byte[] stream)
        {
            int pos = 0;

            try
            {
                this.joinInfo.ParseByteStream(ref stream, ref pos);
            }
            catch (Exception ex)
            {
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(23235, ex.ToString(), ex);
                this.ErrorOccured(e);
            }
        }
    }
}
