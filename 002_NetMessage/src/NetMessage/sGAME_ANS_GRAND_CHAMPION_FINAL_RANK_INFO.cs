using System;
using Interface;

namespace NetMessage {
	/// <summary>
	/// One page of the final ranking. Unlike the preliminary page, there is no trailing cut-off
	/// field.
	/// </summary>
	public class sGAME_ANS_GRAND_CHAMPION_FINAL_RANK_INFO : Interface.AsyncSocketClass {

		public byte ack;
		public ushort err;
		public int grandChampionId;
		public int startRank;
		public GRANDCHAMPION_FINAL_RANK[] rankInfo;


		//Constructor
		public sGAME_ANS_GRAND_CHAMPION_FINAL_RANK_INFO( Interface.AsyncSocketErrorEventHandler handler ) {
			this.OnError += handler;

			// Exactly MAX_GRANDCHAMP_FINAL_RANK_LIST rows are preallocated to match the fixed page
			// size.
			rankInfo = new GRANDCHAMPION_FINAL_RANK[Define.MAX_GRANDCHAMP_FINAL_RANK_LIST];
			for(int i=0; i<Define.MAX_GRANDCHAMP_FINAL_RANK_LIST; i++) {
				rankInfo[i] = new GRANDCHAMPION_FINAL_RANK();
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

				// Reads the full fixed count whatever the number of real rows; each row moves pos
				// by its fixed size.
				for(int i=0 ; i<Define.MAX_GRANDCHAMP_FINAL_RANK_LIST ; i++) {
					rankInfo[i].ParseByteStream(ref stream, ref pos);
				}
			}
			catch( System.Exception e ) { 
				AsyncSocketErrorEventArgs evt = new AsyncSocketErrorEventArgs( Define.dGAME_ANS_GRAND_CHAMPION_FINAL_RANK_INFO, e.ToString(), e );
				ErrorOccured( evt );
			}
		}
	}
}
