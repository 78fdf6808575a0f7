/*
 * Asks the game server for Grand Champion room information for one match by sending matchIndex
 * followed by tournamentId.
 */
using Interface;

namespace NetMessage {
	public class sGAME_REQ_GRAND_CHAMPION_ROOM_INFO : Interface.AsyncSocketClass {

		public int matchIndex;
		public ushort tournamentId;

		public sGAME_REQ_GRAND_CHAMPION_ROOM_INFO( Interface.AsyncSocketErrorEventHandler handler ) {
			this.OnError += handler;
		}
		public void MakeByteStream( Interface.CClient client ) {
			int		pos = 0;
			byte[]	stream = new byte[Define.dGAME_NETWORK_MAX_SIZE];

			// Stream array initialization
			System.Array.Clear( stream, 0, Define.dGAME_NETWORK_MAX_SIZE );	

			try {
				// The int must be written before the ushort. Swapping them changes the byte layout
				// the server reads, and pos ends after both values.
				CONVERT_DATA.IntToStream( ref stream, ref pos, this.matchIndex);
				CONVERT_DATA.UShortToStream( ref stream, ref pos, this.tournamentId);

				// A false return from Send is rethrown and then reported with this request's id.
				if (!client.Send ((int)eSERVER_TYPE.SERVER_GAME, pos, Define.dGAME_REQ_GRAND_CHAMPION_ROOM_INFO, stream)) {
					throw new System.Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
				}
			}
			catch( System.Exception e ) { 
				AsyncSocketErrorEventArgs evt = new AsyncSocketErrorEventArgs( Define.dGAME_REQ_GRAND_CHAMPION_ROOM_INFO, e.ToString(), e );
				ErrorOccured( evt );
			}
		}
	}
}
