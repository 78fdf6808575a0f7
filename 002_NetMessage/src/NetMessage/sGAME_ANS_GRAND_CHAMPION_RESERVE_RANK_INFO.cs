using System;
using Interface;

namespace NetMessage {
	/// <summary>
	/// One page of the preliminary ranking. cutOffScore comes after the full list.
	/// </summary>
	public class sGAME_ANS_GRAND_CHAMPION_RESERVE_RANK_INFO : Interface.AsyncSocketClass {

		public byte ack;
		public ushort err;
		public int grandChampionId;
		public int startRank;
		public GRANDCHAMPION_RESERVE_RANK[] rankInfo;
		public int cutOffScore;


		//Constructor
		public sGAME_ANS_GRAND_CHAMPION_RESERVE_RANK_INFO( Interface.AsyncSocketErrorEventHandler handler ) {
			this.OnError += handler;

			// Exactly MAX_GRANDCHAMP_RESERVE_RANK_LIST rows are preallocated to match the fixed
			// page size on the wire.
			rankInfo = new GRANDCHAMPION_RESERVE_RANK[Define.MAX_GRANDCHAMP_RESERVE_RANK_LIST];
			for(int i=0; i<Define.MAX_GRANDCHAMP_RESERVE_RANK_LIST; i++) {
				rankInfo[i] = new GRANDCHAMPION_RESERVE_RANK();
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
				CONVERT_DATA.StreamToInt( ref stream, ref pos, ref this.startRank);

				// All rows are always read, even on a short last page, so cutOffScore lands at a
				// fixed offset.
				for(int i=0 ; i<Define.MAX_GRANDCHAMP_RESERVE_RANK_LIST ; i++) {
					rankInfo[i].ParseByteStream(ref stream, ref pos);
				}
				// Read last, because its position depends on the full row list being consumed
				// first.
				CONVERT_DATA.StreamToInt( ref stream, ref pos, ref this.cutOffScore);
			}
			catch( System.Exception e ) { 
				AsyncSocketErrorEventArgs evt = new AsyncSocketErrorEventArgs( Define.dGAME_ANS_GRAND_CHAMPION_RESERVE_RANK_INFO, e.ToString(), e );
				ErrorOccured( evt );
			}
		}
	}
}
