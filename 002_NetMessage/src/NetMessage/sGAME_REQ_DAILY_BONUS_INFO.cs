/*
 * Asks the game server for daily bonus information by sending only the message id, with no payload
 * fields.
 */
namespace NetMessage {
	public class sGAME_REQ_DAILY_BONUS_INFO : Interface.AsyncSocketClass {
		public sGAME_REQ_DAILY_BONUS_INFO( Interface.AsyncSocketErrorEventHandler handler ) {
			this.OnError += handler;
		}
		public void MakeByteStream( Interface.CClient client ) {
			int		pos = 0;
			byte[]	stream = new byte[Define.dGAME_NETWORK_MAX_SIZE];

			// Stream array initialization
			System.Array.Clear( stream, 0, Define.dGAME_NETWORK_MAX_SIZE );	

			try { 
				// A send failure becomes an exception that is caught right below. Callers learn of
				// it only through OnError, because MakeByteStream returns nothing.
				if (!client.Send ((int)eSERVER_TYPE.SERVER_GAME, pos, Define.dGAME_REQ_DAILY_BONUS_INFO, stream)) {
					throw new System.Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
				}
			}
			catch( System.Exception e ) { 
				Interface.AsyncSocketErrorEventArgs evt = new Interface.AsyncSocketErrorEventArgs( Define.dGAME_REQ_DAILY_BONUS_INFO, e.ToString(), e );
				ErrorOccured( evt );
			}
		}
	}
}
