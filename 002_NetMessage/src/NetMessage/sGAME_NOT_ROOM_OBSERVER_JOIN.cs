/*
 * Parses an observer-join notice that carries one OBSERVERJOIN_INFO record, read from offset 0.
 * The record is created once and refilled in place on each parse.
 */
using System;
using System.Net.Sockets;
using Interface;

namespace NetMessage
{
    public class sGAME_NOT_ROOM_OBSERVER_JOIN : AsyncSocketClass
    {
        public OBSERVERJOIN_INFO observerInfo;

        public sGAME_NOT_ROOM_OBSERVER_JOIN(AsyncSocketErrorEventHandler handler)
        {
            this.observerInfo = new OBSERVERJOIN_INFO();
            base.OnError += handler;
        }
        public void ParseByteStream(ref byte[] stream)
        {
            int pos = 0;

            try
            {
                this.observerInfo.ParseByteStream(ref stream, ref pos);
            }
            catch (Exception ex)
            {
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(23071, ex.ToString(), ex);
                this.ErrorOccured(e);
            }
        }
    }
}
