/*
 * Parses a game-result notice for observers that holds tournamentId and then count. With
 * sGAME_NOT_ROOM_OBSERVERLEAVE, it is one of two classes here that also implement I_PARSE_STREAM.
 */
using System;
using System.Net.Sockets;
using Interface;

namespace NetMessage
{
    public class sGAME_NOT_GAME_RESULT_OBSERVER : AsyncSocketClass, I_PARSE_STREAM
    {
        public int tournamentId;
        public byte count;

        public sGAME_NOT_GAME_RESULT_OBSERVER(AsyncSocketErrorEventHandler handler)
        {
            base.OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int pos = 0;
            try
            {
                CONVERT_DATA.StreamToInt(ref stream, ref pos, ref this.tournamentId);
                // Only the count byte is read after tournamentId. No per-entry records are parsed
                // here, whatever its value.
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref this.count);
            }
            catch (Exception ex)
            {
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(23238, ex.ToString(), ex);
                this.ErrorOccured(e);
            }
        }
    }
}
