/*
 * Requests Grand Champion information from the game server with an empty body, so only the message
 * id is sent.
 */
namespace NetMessage {
	public class sGAME_REQ_GRAND_CHAMPION_INFO : Interface.AsyncSocketClass {
		public sGAME_REQ_GRAND_CHAMPION_INFO( Interface.AsyncSocketErrorEventHandler handler ) {
			this.OnError += handler;
		}
		public void MakeByteStream( Interface.CClient client ) {
			int		pos = 0;
			byte[]	stream = new byte[Define.dGAME_NETWORK_MAX_SIZE];

			// Stream array initialization
			System.Array.Clear( stream, 0, Define.dGAME_NETWORK_MAX_SIZE );	

			try { 
				// Send receives the zeroed buffer with pos still 0. A false result is rethrown
				// here and reported to the constructor's handler.
				if (!client.Send ((int)eSERVER_TYPE.SERVER_GAME, pos, Define.dGAME_REQ_GRAND_CHAMPION_INFO, stream)) {
					throw new System.Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
				}
			}
			catch( System.Exception e ) { 
				Interface.AsyncSocketErrorEventArgs evt = new Interface.AsyncSocketErrorEventArgs( Define.dGAME_REQ_GRAND_CHAMPION_INFO, e.ToString(), e );
				ErrorOccured( evt );
			}
		}
	}
}
