/*
 * Decodes in-app product info: ack, err, a count byte, and then count INAPPDBINFO records. Each
 * record is created fresh and parsed from the shared start_index.
 */
using System;

namespace NetMessage
{
    public class sGAME_ANS_INAPP_DB_INFO : Interface.AsyncSocketClass
    {
        public byte ack = 0;
        public ushort err = 0;
		public byte count = 0;
		public INAPPDBINFO[] inAppInfo;

        public sGAME_ANS_INAPP_DB_INFO(Interface.AsyncSocketErrorEventHandler handler)
        {
            this.OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int start_index = 0;
            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref start_index, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref start_index, ref err);
				CONVERT_DATA.StreamToByte(ref stream, ref start_index, ref count);
				// A new array replaces the old one on every parse. A count of 0 gives an empty
				// array, and the byte caps the list at 255 entries. A failing record leaves the
				// slots after it null.
				inAppInfo = new INAPPDBINFO[(int)count];
				for (int i = 0; i < count; ++i)
				{
					inAppInfo[i] = new INAPPDBINFO();	
					inAppInfo[i].ParseByteStream(ref stream, ref start_index);
				}
            }
            catch (Exception ex)
            {
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(0 + (int)CONST_PACKITEM.PM_GAME_ANS_INAPP_DB_INFO, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }
}
