/////////////////////////////////////////////////////////////////
// sGAME_ANS_CLOVER_BOX_SELECT
/////////////////////////////////////////////////////////////////

using System;
using System.Net.Sockets;


using Interface;

namespace NetMessage
{
    /// <summary>
    /// Decodes the reply to a clover box selection: ack, err, then a DBTIMESTAMP for the box
    /// expiry, read in that order from index 0 of the received array.
    /// </summary>
    public class sGAME_ANS_CLOVER_BOX_SELECT : AsyncSocketClass
    {
        public byte ack;
        public UInt16 err;
        public DBTIMESTAMP boxExpireTime;
  
        /***********************생성자***********************************/
        public sGAME_ANS_CLOVER_BOX_SELECT(AsyncSocketErrorEventHandler handler)
        {
            // Created here because ParseByteStream fills this timestamp in place rather than
            // allocating a new one.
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
                // The timestamp continues from the same pos, so it must be read after err.
                boxExpireTime.ParseByteStream(ref stream, ref pos);
            }
            catch (Exception error)
            {
                // A read failure is reported with this protocol's id instead of being thrown.
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(PROTOCOL.GAME_ANS_CLOVER_BOX_SELECT, error.ToString(), error);
                base.ErrorOccured(e);
            }
        }

    }
}
