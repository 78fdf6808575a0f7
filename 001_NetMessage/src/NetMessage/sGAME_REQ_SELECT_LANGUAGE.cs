/*
 * Sends a language change request whose payload is the single languageCode byte. The matching
 * answer class reads a byte of the same name back.
 */
using System;

namespace NetMessage
{
	public class sGAME_REQ_SELECT_LANGUAGE : Interface.AsyncSocketClass
	{
		public byte languageCode = 0;

		public sGAME_REQ_SELECT_LANGUAGE(Interface.AsyncSocketErrorEventHandler handler) {
			this.OnError += handler;
		}

		public void MakeByteStream(Interface.CClient client)
		{
			byte[] stream = new byte[10240];
			int start_index = 0;
			System.Array.Clear( stream , 0 , GLOBAL_CONST.STREAM_LENGTH );
			try
			{
				// use interface funcion do protocol convert
				CONVERT_DATA.ByteToStream(ref stream, ref start_index, languageCode);
				
				// Send receives start_index as the payload length. On a false return, the
				// exception raised here goes to ErrorOccured, not to the caller.
				if (! client.Send( GLOBAL_CONST.SENDER_ID , start_index , (int) CONST_PACKITEM.PM_GAME_REQ_SELECT_LANGUAGE , stream ))
				{
					throw new Exception( CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR );
				}


			}
			catch(Exception ex)
			{
				Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs( (int) CONST_PACKITEM.PM_GAME_REQ_SELECT_LANGUAGE , ex.ToString( ) , ex );
				ErrorOccured(e);
			}
		
		}
	
	}
}
