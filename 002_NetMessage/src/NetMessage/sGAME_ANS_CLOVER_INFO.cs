/////////////////////////////////////////////////////////////////
// sGAME_ANS_CLOVER_INFO
/////////////////////////////////////////////////////////////////

using System;
using System.Net.Sockets;


using Interface;

namespace NetMessage
{
    /// <summary>
    /// Decodes the clover status reply. It reads ack and err, then boxId, state and cloverCount as
    /// single bytes, and finally the box expiry timestamp. Fields are overwritten in place, so one
    /// instance can be reused for each reply.
    /// </summary>
    public class sGAME_ANS_CLOVER_INFO : AsyncSocketClass
    {
        public byte ack;
        public UInt16 err;
        public byte boxId;
        public byte state;
        public byte cloverCount;
        public DBTIMESTAMP boxExpireTime;
  
        /***********************생성자***********************************/
        public sGAME_ANS_CLOVER_INFO(AsyncSocketErrorEventHandler handler)
        {
            // The timestamp must exist before parsing because ParseByteStream writes into it.
            boxExpireTime = new DBTIMESTAMP();
            OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int pos = 0;

            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref err);
                // The three byte fields are read in this fixed order; swapping any two would
                // misread the reply.
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref boxId);
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref state);
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref cloverCount);
                boxExpireTime.ParseByteStream(ref stream, ref pos);
            }
            catch (Exception error)
            {
                // If reading fails partway, fields already read hold the new values and later ones
                // keep what they held before.
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(PROTOCOL.GAME_ANS_CLOVER_INFO, error.ToString(), error);
                base.ErrorOccured(e);
            }
        }

    }
}
