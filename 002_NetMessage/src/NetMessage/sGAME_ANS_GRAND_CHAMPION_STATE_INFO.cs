using System;
using Interface;

namespace NetMessage {
	/// <summary>
	/// Reply with the tournament id, a one-byte state, and one game entry per round.
	/// </summary>
	public class sGAME_ANS_GRAND_CHAMPION_STATE_INFO : Interface.AsyncSocketClass {

		public byte ack;
		public ushort err;

		public int grandChampionId;
		public byte grandChampionState;
		public GRAND_CHAMPION_GAMEINFO[] grandChampionGameInfo;


		//Constructor
		public sGAME_ANS_GRAND_CHAMPION_STATE_INFO( Interface.AsyncSocketErrorEventHandler handler ) {
			this.OnError += handler;

			// One entry per round, created up front so parsing fills existing objects.
			grandChampionGameInfo = new GRAND_CHAMPION_GAMEINFO[Define.MAX_GRANDCHAMPION_ROUND_COUNT];
			for(int i=0; i<Define.MAX_GRANDCHAMPION_ROUND_COUNT; i++) {
				grandChampionGameInfo[i] = new GRAND_CHAMPION_GAMEINFO();
			}
		}

		/// <summary>
		/// For actual parsing, real data<br></br>
		/// Actual data changes on a byte stream, and the call is to pass the data received from the server.<br></br>
		/// Actual data : received from the server.
		/// </summary>
		//Pack each set of real data using the pointer of byte stack data as managed object
		//Designate position directly rather than calculating the stream length
		//ref: reference type, you can pass address(by reference) directly. Changes to real data in the function are applied.
		public void ParseByteStream( ref byte[] stream ) {
			int pos = 0;

			try { 
				CONVERT_DATA.StreamToByte( ref stream, ref pos, ref this.ack);
				CONVERT_DATA.StreamToUShort( ref stream, ref pos, ref this.err);
				CONVERT_DATA.StreamToInt( ref stream, ref pos, ref this.grandChampionId);
				// The state byte comes before the game entries; the loop depends on pos being just
				// past it.
				CONVERT_DATA.StreamToByte( ref stream, ref pos, ref this.grandChampionState);

				// A fixed count of entries is read, whatever the state value is.
				for(int i=0 ; i<Define.MAX_GRANDCHAMPION_ROUND_COUNT ; i++) {
					grandChampionGameInfo[i].ParseByteStream(ref stream, ref pos);
				}
			}
			catch( System.Exception e ) { 
				AsyncSocketErrorEventArgs evt = new AsyncSocketErrorEventArgs( Define.dGAME_ANS_GRAND_CHAMPION_STATE_INFO, e.ToString(), e );
				ErrorOccured( evt );
			}
		}
	}
}
