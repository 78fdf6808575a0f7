/*
 * Sends a team event before-mission request that carries missionIndex as its single int body
 * field.
 */
using Interface;

namespace NetMessage {
	public class sGAME_REQ_TEAM_EVENT_BEFORE_MISSION : Interface.AsyncSocketClass {
		/// <summary>
		/// Assign this before MakeByteStream, because the value is written at offset 0 of the
		/// buffer.
		/// </summary>
		public int missionIndex;

		public sGAME_REQ_TEAM_EVENT_BEFORE_MISSION( Interface.AsyncSocketErrorEventHandler handler ) {
			this.OnError += handler;
		}
		public void MakeByteStream( Interface.CClient client ) {
			int		pos = 0;
			byte[]	stream = new byte[Define.dGAME_NETWORK_MAX_SIZE];

			// Stream array initialization
			System.Array.Clear( stream, 0, Define.dGAME_NETWORK_MAX_SIZE );	

			try {
				CONVERT_DATA.IntToStream( ref stream, ref pos, this.missionIndex);

				// pos, now past the written int, is passed to Send. A failure surfaces only
				// through OnError.
				if (!client.Send ((int)eSERVER_TYPE.SERVER_GAME, pos, Define.dGAME_REQ_TEAM_EVENT_BEFORE_MISSION, stream)) {
					throw new System.Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
				}
			}
			catch( System.Exception e ) { 
				AsyncSocketErrorEventArgs evt = new AsyncSocketErrorEventArgs( Define.dGAME_REQ_TEAM_EVENT_BEFORE_MISSION, e.ToString(), e );
				ErrorOccured( evt );
			}
		}
	}
}
