/////////////////////////////////////////////////////////////////
// sGAME_ANS_CLOVER_BOX_OPEN
/////////////////////////////////////////////////////////////////

using System;
using System.Net.Sockets;


using Interface;

namespace NetMessage
{
    /// <summary>
    /// Decodes the reply to a clover box open request from a received byte array. ParseByteStream
    /// reads ack, err and count from the start of the array. Each of the three preallocated _DATA
    /// entries then reads its own itemValue int from the same advancing position.
    /// </summary>
    public class sGAME_ANS_CLOVER_BOX_OPEN : AsyncSocketClass
    {
        public byte ack;
        public UInt16 err;
        public byte count;
        public _DATA[] item;

  
        /***********************생성자***********************************/
        public sGAME_ANS_CLOVER_BOX_OPEN(AsyncSocketErrorEventHandler handler)
        {
            // The three entries are created once so ParseByteStream can fill them in place, and
            // the same slots are refilled on every parse.
            item = new _DATA[3];
            for (int i = 0; i < 3; i++)
                item[i] = new _DATA();
            OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int pos = 0;

            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref err);
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref count);
                // This loop always reads three entries; count is stored but does not bound it.
                for (int i = 0; i < 3; i++)
                    item[i].ParseByteStream(ref stream, ref pos);
            }
            catch (Exception error)
            {
                // Any exception while reading is reported with this message's protocol id. Fields
                // read before the failure keep their new values.
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(PROTOCOL.GAME_ANS_CLOVER_BOX_OPEN, error.ToString(), error);
                base.ErrorOccured(e);
            }
        }

        public class _DATA
        {
            public int itemValue;

            public _DATA()
            {
            }

            public void ParseByteStream(ref byte[] stream, ref int pos)
            {
                CONVERT_DATA.StreamToInt(ref stream, ref pos, ref itemValue);
            }
        
        }
    }
}
