using System;
using Interface;

namespace NetMessage {
	/// <summary>
	/// Reply to the mission request: points and rank, then the same team block as the event info
	/// reply.
	/// </summary>
	public class sGAME_ANS_TEAM_EVENT_BEFORE_MISSION : Interface.AsyncSocketClass {

		public byte ack;
		public ushort err;
		public int missionPoint;
		public int myRank;
		public TEAM_EVENT_TEAM_INFO teamEventTeamInfo;


		//Constructor
		public sGAME_ANS_TEAM_EVENT_BEFORE_MISSION( Interface.AsyncSocketErrorEventHandler handler ) {
			this.OnError += handler;
			// One instance is reused across parses.
			teamEventTeamInfo = new TEAM_EVENT_TEAM_INFO();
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
				CONVERT_DATA.StreamToInt( ref stream, ref pos, ref this.missionPoint);
				// The team block begins at offset 11 (3-byte header plus two ints).
				CONVERT_DATA.StreamToInt( ref stream, ref pos, ref this.myRank);

				// It must be read last, because its start depends on the fields before it.
				this.teamEventTeamInfo.ParseByteStream(ref stream, ref pos);
			}
			catch( System.Exception e ) { 
				Interface.AsyncSocketErrorEventArgs evt = new Interface.AsyncSocketErrorEventArgs( Define.dGAME_ANS_TEAM_EVENT_BEFORE_MISSION, e.ToString(), e );
				ErrorOccured( evt );
			}
		}
	}
}
