/*
 * Sends a daily time-bonus reward request whose body is the single int rewardIndex. The caller
 * sets rewardIndex before calling MakeByteStream.
 */
using Interface;

namespace NetMessage {
	public class sGAME_REQ_DAILY_TIME_BONUS_REWARD : Interface.AsyncSocketClass {
		public int rewardIndex;

		public sGAME_REQ_DAILY_TIME_BONUS_REWARD( Interface.AsyncSocketErrorEventHandler handler ) {
			this.OnError += handler;
		}
		public void MakeByteStream( Interface.CClient client ) {
			int		pos = 0;
			byte[]	stream = new byte[Define.dGAME_NETWORK_MAX_SIZE];

			// Stream array initialization
			System.Array.Clear( stream, 0, Define.dGAME_NETWORK_MAX_SIZE );	

			try {
				// Writes rewardIndex at offset 0, and pos advances past it before being handed to
				// Send.
				CONVERT_DATA.IntToStream( ref stream, ref pos, this.rewardIndex);

				// A false return from Send is rethrown here and ends up in OnError with this
				// request's id.
				if (!client.Send ((int)eSERVER_TYPE.SERVER_GAME, pos, Define.dGAME_REQ_DAILY_TIME_BONUS_REWARD, stream)) {
					throw new System.Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
				}
			}
			catch( System.Exception e ) { 
				AsyncSocketErrorEventArgs evt = new AsyncSocketErrorEventArgs( Define.dGAME_REQ_DAILY_TIME_BONUS_REWARD, e.ToString(), e );
				ErrorOccured( evt );
			}
		}
	}
}
