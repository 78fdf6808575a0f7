/*
 * Sends the custom match lobby user list request to the game server with an empty body, so the
 * message id alone identifies the request.
 */
namespace NetMessage {
	public class sGAME_REQ_CUSTOM_MATCH_LOBBY_USER : Interface.AsyncSocketClass { // AsyncSocket message for end-users
		public sGAME_REQ_CUSTOM_MATCH_LOBBY_USER( Interface.AsyncSocketErrorEventHandler handler ) {
			this.OnError += handler;
		}
		public void MakeByteStream( Interface.CClient client ) { // byte stream function
			int		pos = 0;
			byte[]	stream = new byte[Define.dGAME_NETWORK_MAX_SIZE];

			// Stream array initialization
			System.Array.Clear( stream, 0, Define.dGAME_NETWORK_MAX_SIZE );	

			try { 
				// pos is still 0 when it is passed to Send. A false return is turned into an
				// exception, so the catch below reports it through the handler given to the
				// constructor.
				if (!client.Send ((int)eSERVER_TYPE.SERVER_GAME, pos, Define.dGAME_REQ_CUSTOM_MATCH_LOBBY_USER, stream)) {
					throw new System.Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
				}
			}
			catch( System.Exception e ) { 
				Interface.AsyncSocketErrorEventArgs evt = new Interface.AsyncSocketErrorEventArgs( Define.dGAME_REQ_CUSTOM_MATCH_LOBBY_USER, e.ToString(), e );
				ErrorOccured( evt );
			}
		}
	}
}
