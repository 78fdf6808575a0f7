/*
 * Sends a team event join request with no body, so the request carries no fields from the client.
 */
using Interface;

namespace NetMessage {
	public class sGAME_REQ_TEAM_EVENT_JOIN_TEAM : Interface.AsyncSocketClass {

		public sGAME_REQ_TEAM_EVENT_JOIN_TEAM( Interface.AsyncSocketErrorEventHandler handler ) {
			this.OnError += handler;
		}
		public void MakeByteStream( Interface.CClient client ) {
			int		pos = 0;
			byte[]	stream = new byte[Define.dGAME_NETWORK_MAX_SIZE];

			// Stream array initialization
			System.Array.Clear( stream, 0, Define.dGAME_NETWORK_MAX_SIZE );	

			try { 
				// Send receives pos as 0. A false result is converted into an exception that the
				// catch below forwards to OnError.
				if (!client.Send ((int)eSERVER_TYPE.SERVER_GAME, pos, Define.dGAME_REQ_TEAM_EVENT_JOIN_TEAM, stream)) {
					throw new System.Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
				}
			}
			catch( System.Exception e ) { 
				AsyncSocketErrorEventArgs evt = new AsyncSocketErrorEventArgs( Define.dGAME_REQ_TEAM_EVENT_JOIN_TEAM, e.ToString(), e );
				ErrorOccured( evt );
			}
		}
	}
}
