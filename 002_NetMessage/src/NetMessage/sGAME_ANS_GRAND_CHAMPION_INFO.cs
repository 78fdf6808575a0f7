using System;
using NetMessage;
using Interface;

namespace NetMessage {
	/// <summary>
	/// Reply with the tournament id, a fixed array of rounds, then the player's own rank.
	/// </summary>
	public class sGAME_ANS_GRAND_CHAMPION_INFO : Interface.AsyncSocketClass {

		public byte ack;
		public ushort err;

		public int grandChampionId;
		public GRANDCHAMPION_ROUND[] grandChampionRound;
		public GRANDCHAMPION_PERSONAL_RANK myRank;


		//Constructor
		public sGAME_ANS_GRAND_CHAMPION_INFO( Interface.AsyncSocketErrorEventHandler handler ) {
			this.OnError += handler;

			int i;
			// MAX_GRANDCHAMPION_ROUND_COUNT round entries are preallocated so parsing fills them
			// in place.
			grandChampionRound = new GRANDCHAMPION_ROUND[Define.MAX_GRANDCHAMPION_ROUND_COUNT];
			for(i=0; i<Define.MAX_GRANDCHAMPION_ROUND_COUNT; i++) {
				grandChampionRound[i] = new GRANDCHAMPION_ROUND();
			}
			myRank = new GRANDCHAMPION_PERSONAL_RANK();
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
				// All rounds are always read, so myRank sits at a fixed offset after them.
				for(int i=0 ; i<Define.MAX_GRANDCHAMPION_ROUND_COUNT ; i++) {
					grandChampionRound[i].ParseByteStream(ref stream, ref pos);
				}

				// myRank comes last. Reading it earlier would misalign every round.
				this.myRank.ParseByteStream(ref stream, ref pos);

			}
			catch( System.Exception e ) { 
				AsyncSocketErrorEventArgs evt = new AsyncSocketErrorEventArgs( Define.dGAME_ANS_GRAND_CHAMPION_INFO, e.ToString(), e );
				ErrorOccured( evt );
			}
		}
	}
}
