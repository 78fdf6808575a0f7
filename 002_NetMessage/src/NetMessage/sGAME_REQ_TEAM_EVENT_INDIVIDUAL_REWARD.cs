/*
 * Requests the team event individual reward with an empty body, so only the message id reaches the
 * game server.
 */
using Interface;

namespace NetMessage {
	public class sGAME_REQ_TEAM_EVENT_INDIVIDUAL_REWARD : Interface.AsyncSocketClass {

		public sGAME_REQ_TEAM_EVENT_INDIVIDUAL_REWARD( Interface.AsyncSocketErrorEventHandler handler ) {
			this.OnError += handler;
		}
		public void MakeByteStream( Interface.CClient client ) {
			int		pos = 0;
			byte[]	stream = new byte[Define.dGAME_NETWORK_MAX_SIZE];

			// Stream array initialization
			System.Array.Clear( stream, 0, Define.dGAME_NETWORK_MAX_SIZE );	

			try { 
				// The pos argument is 0. A false result is raised as an exception and reported
				// through the handler passed to the constructor.
				if (!client.Send ((int)eSERVER_TYPE.SERVER_GAME, pos, Define.dGAME_REQ_TEAM_EVENT_INDIVIDUAL_REWARD, stream)) {
					throw new System.Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
				}
			}
			catch( System.Exception e ) { 
				AsyncSocketErrorEventArgs evt = new AsyncSocketErrorEventArgs( Define.dGAME_REQ_TEAM_EVENT_INDIVIDUAL_REWARD, e.ToString(), e );
				ErrorOccured( evt );
			}
		}
	}
}
