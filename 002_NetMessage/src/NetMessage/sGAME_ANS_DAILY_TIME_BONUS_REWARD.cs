/*
 * Parses the daily time-bonus reward answer by reading ack, err and rewardIndex in that order from
 * the start of the stream.
 */
using System;
using Interface;

namespace NetMessage {
	public class sGAME_ANS_DAILY_TIME_BONUS_REWARD : Interface.AsyncSocketClass {

		public byte ack;
		public ushort err;
		public int rewardIndex;


		//Constructor
		public sGAME_ANS_DAILY_TIME_BONUS_REWARD( Interface.AsyncSocketErrorEventHandler handler ) {
			this.OnError += handler;
		}

		public void ParseByteStream( ref byte[] stream ) {
			int pos = 0;

			try { 
				CONVERT_DATA.StreamToByte( ref stream, ref pos, ref this.ack);
				CONVERT_DATA.StreamToUShort( ref stream, ref pos, ref this.err);
				CONVERT_DATA.StreamToInt( ref stream, ref pos, ref this.rewardIndex);
			}
			catch( System.Exception e ) { 
				// A failed read is not rethrown. Instead, the subscribed handler receives the
				// exception wrapped with this answer's id.
				Interface.AsyncSocketErrorEventArgs evt = new Interface.AsyncSocketErrorEventArgs( Define.dGAME_ANS_DAILY_TIME_BONUS_REWARD, e.ToString(), e );
				ErrorOccured( evt );
			}
		}
	}
}
