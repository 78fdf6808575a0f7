/*
 * Requests Grand Champion reserve ranking data starting at startRank, which is the only field
 * written to the body.
 */
using Interface;

namespace NetMessage {
	public class sGAME_REQ_GRAND_CHAMPION_RESERVE_RANK_INFO : Interface.AsyncSocketClass {

		/// <summary>
		/// Read when MakeByteStream runs, so assign it first. An unassigned field is sent as 0.
		/// </summary>
		public int startRank;

		public sGAME_REQ_GRAND_CHAMPION_RESERVE_RANK_INFO( Interface.AsyncSocketErrorEventHandler handler ) {
			this.OnError += handler;
		}
		public void MakeByteStream( Interface.CClient client ) {
			int		pos = 0;
			byte[]	stream = new byte[Define.dGAME_NETWORK_MAX_SIZE];

			// Stream array initialization
			System.Array.Clear( stream, 0, Define.dGAME_NETWORK_MAX_SIZE );	

			try {
				CONVERT_DATA.IntToStream( ref stream, ref pos, this.startRank);

				// Send gets the buffer and pos advanced past the int. A false return is reported
				// through OnError with this request's id.
				if (!client.Send ((int)eSERVER_TYPE.SERVER_GAME, pos, Define.dGAME_REQ_GRAND_CHAMPION_RESERVE_RANK_INFO, stream)) {
					throw new System.Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
				}
			}
			catch( System.Exception e ) { 
				AsyncSocketErrorEventArgs evt = new AsyncSocketErrorEventArgs( Define.dGAME_REQ_GRAND_CHAMPION_RESERVE_RANK_INFO, e.ToString(), e );
				ErrorOccured( evt );
			}
		}
	}
}
