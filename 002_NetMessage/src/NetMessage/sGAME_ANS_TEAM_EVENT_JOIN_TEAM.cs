using System;
using Interface;

namespace NetMessage {
	/// <summary>
	/// Reply to the join: the assigned team follows the common ack/err header.
	/// </summary>
	public class sGAME_ANS_TEAM_EVENT_JOIN_TEAM : Interface.AsyncSocketClass {

		public byte ack;
		public ushort err;
		public int team;	


		//Constructor
		public sGAME_ANS_TEAM_EVENT_JOIN_TEAM( Interface.AsyncSocketErrorEventHandler handler ) {
			this.OnError += handler;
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
				// team is read at offset 3, right after the 1-byte ack and 2-byte err.
				CONVERT_DATA.StreamToInt( ref stream, ref pos, ref this.team);
			}
			catch( System.Exception e ) { 
				Interface.AsyncSocketErrorEventArgs evt = new Interface.AsyncSocketErrorEventArgs( Define.dGAME_ANS_TEAM_EVENT_JOIN_TEAM, e.ToString(), e );
				ErrorOccured( evt );
			}
		}
	}
}
