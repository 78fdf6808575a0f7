using System;
using Interface;

namespace NetMessage {
	/// <summary>
	/// Reply holding the room location (tournament index, channel, room) for the requested match.
	/// </summary>
	public class sGAME_ANS_GRAND_CHAMPION_ROOM_INFO : Interface.AsyncSocketClass {

		public byte ack;
		public ushort err;
		public GRAND_CHAMPION_ROOM_INFO grandChampRoomInfo;


		//Constructor
		public sGAME_ANS_GRAND_CHAMPION_ROOM_INFO( Interface.AsyncSocketErrorEventHandler handler ) {
			this.OnError += handler;

			// A single instance is reused across parses.
			grandChampRoomInfo = new GRAND_CHAMPION_ROOM_INFO();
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

				// The nested struct reads ushort, int, int from the shared pos, after the 3-byte
				// ack/err header.
				this.grandChampRoomInfo.ParseByteStream(ref stream, ref pos);
			}
			catch( System.Exception e ) { 
				AsyncSocketErrorEventArgs evt = new AsyncSocketErrorEventArgs( Define.dGAME_ANS_GRAND_CHAMPION_ROOM_INFO, e.ToString(), e );
				ErrorOccured( evt );
			}
		}
	}
}
