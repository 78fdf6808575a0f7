/*
 * Requests a Grand Champion reward for one match by sending matchIndex as the whole body.
 */
using Interface;

namespace NetMessage {
	public class sGAME_REQ_GRAND_CHAMPION_REWARD : Interface.AsyncSocketClass {

		/// <summary>
		/// Set this before MakeByteStream, because it is the only value written to the stream.
		/// </summary>
		public int matchIndex;

		public sGAME_REQ_GRAND_CHAMPION_REWARD( Interface.AsyncSocketErrorEventHandler handler ) {
			this.OnError += handler;
		}
		public void MakeByteStream( Interface.CClient client ) {
			int		pos = 0;
			byte[]	stream = new byte[Define.dGAME_NETWORK_MAX_SIZE];

			// Stream array initialization
			System.Array.Clear( stream, 0, Define.dGAME_NETWORK_MAX_SIZE );	

			try {
				CONVERT_DATA.IntToStream( ref stream, ref pos, this.matchIndex);

				// pos, advanced past the int, is handed to Send. A failed send goes to OnError
				// rather than back to the caller.
				if (!client.Send ((int)eSERVER_TYPE.SERVER_GAME, pos, Define.dGAME_REQ_GRAND_CHAMPION_REWARD, stream)) {
					throw new System.Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
				}
			}
			catch( System.Exception e ) { 
				AsyncSocketErrorEventArgs evt = new AsyncSocketErrorEventArgs( Define.dGAME_REQ_GRAND_CHAMPION_REWARD, e.ToString(), e );
				ErrorOccured( evt );
			}
		}
	}
}
