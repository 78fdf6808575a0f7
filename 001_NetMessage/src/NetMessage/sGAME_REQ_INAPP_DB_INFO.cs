/*
 * Sends an in-app product info request whose payload is the single market byte chosen by the
 * caller, which defaults to 0.
 */
using System;

namespace NetMessage
{
	public class sGAME_REQ_INAPP_DB_INFO : Interface.AsyncSocketClass
	{
		public byte market = 0;

		public sGAME_REQ_INAPP_DB_INFO( Interface.AsyncSocketErrorEventHandler handler ) {
			this.OnError += handler;
		}

		public void MakeByteStream( Interface.CClient client )
		{
			byte[] stream = new byte[10240];
			int start_index = 0;
			System.Array.Clear( stream , 0 , GLOBAL_CONST.STREAM_LENGTH );
			try
			{
				// use interface funcion do protocol convert
				CONVERT_DATA.ByteToStream(ref stream, ref start_index, market);
				
				// start_index now counts the market byte, so Send transmits just that field. A
				// false return is converted into an exception for the catch block.
				if (! client.Send( GLOBAL_CONST.SENDER_ID , start_index , (int) CONST_PACKITEM.PM_GAME_REQ_INAPP_DB_INFO , stream ))
				{
					throw new Exception( CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR );
				}


			}
			catch(Exception ex)
			{
				Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs( (int) CONST_PACKITEM.PM_GAME_REQ_INAPP_DB_INFO , ex.ToString( ) , ex );
				ErrorOccured(e);
			}
		
		}
	
	}
}
