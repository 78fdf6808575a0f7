/*
 * Decodes the answer to a language change: ack and err, then the languageCode byte. That byte has
 * the same type as the code sGAME_REQ_SELECT_LANGUAGE sends. Read errors are caught and passed to
 * ErrorOccured with the packet id.
 */
using System;

namespace NetMessage
{
	public class sGAME_ANS_SELECT_LANGUAGE : Interface.AsyncSocketClass
	{
		public byte ack = 0;
		public ushort err = 0;

		public byte languageCode = 0;

		public sGAME_ANS_SELECT_LANGUAGE( Interface.AsyncSocketErrorEventHandler handler )
		{
			this.OnError += handler;
		}

		public void ParseByteStream( ref byte[] stream )
		{
			int start_index = 0;
			try
			{
				// use interface funcion do protocol convert
				CONVERT_DATA.StreamToByte(ref stream, ref start_index, ref ack);
				CONVERT_DATA.StreamToUShort(ref stream, ref start_index, ref err);

				CONVERT_DATA.StreamToByte(ref stream, ref start_index, ref languageCode);
			}
			catch(Exception ex)
			{
				Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs( 0 + (int) CONST_PACKITEM.PM_GAME_ANS_SELECT_LANGUAGE , ex.ToString( ) , ex );
				ErrorOccured(e);
			}
		}
	}
}
