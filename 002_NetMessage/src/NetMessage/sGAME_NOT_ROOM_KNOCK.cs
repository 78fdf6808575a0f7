/*
 * Parses a room-knock notice that holds senderId, a 23-char buffer, and an isObserver flag, read
 * in that order from offset 0.
 */
using System;
using System.Net.Sockets;
using Interface;

namespace NetMessage
{
    public class sGAME_NOT_ROOM_KNOCK : AsyncSocketClass
    {
        public char[] senderId;
        public bool isObserver;

        public sGAME_NOT_ROOM_KNOCK(AsyncSocketErrorEventHandler handler)
        {
            // The length must stay 23 to match the count passed to StreamToChar below. The buffer
            // is allocated once and refilled on every parse.
            this.senderId = new char[23];
            System.Array.Clear(this.senderId, 0, 23);
            base.OnError += handler;
        }
        public void ParseByteStream(ref byte[] stream)
        {
            int pos = 0;

            try
            {
                CONVERT_DATA.StreamToChar(ref stream, ref pos, ref this.senderId, 23);
                CONVERT_DATA.StreamToBool(ref stream, ref pos, ref this.isObserver);
            }
            catch (Exception ex)
            {
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(23236, ex.ToString(), ex);
                this.ErrorOccured(e);
            }
        }
    }
}
