using System;
using Interface;

namespace NetMessage {
	/// <summary>
	/// Team event status: five ints after the ack/err header, then the nested team block.
	/// </summary>
	public class sGAME_ANS_TEAM_EVENT_INFO : Interface.AsyncSocketClass {

		public byte ack;
		public ushort err;
		public int team;
		public int individualGoalIndex;
		public int missionPoint;
		public int totalPoint;
		public int myRank;
		public TEAM_EVENT_TEAM_INFO teamEventTeamInfo;


		//Constructor
		public sGAME_ANS_TEAM_EVENT_INFO( Interface.AsyncSocketErrorEventHandler handler ) {
			this.OnError += handler;
			// Created once so each parse fills the same object.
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
				CONVERT_DATA.StreamToInt( ref stream, ref pos, ref this.team);
				CONVERT_DATA.StreamToInt( ref stream, ref pos, ref this.individualGoalIndex);
				CONVERT_DATA.StreamToInt( ref stream, ref pos, ref this.missionPoint);
				CONVERT_DATA.StreamToInt( ref stream, ref pos, ref this.totalPoint);
				// myRank is the last flat field; the team block that follows starts at offset 23
				// (3 + 5 × 4).
				CONVERT_DATA.StreamToInt( ref stream, ref pos, ref this.myRank);

				// The nested block reads from the shared pos, so it must stay after the five ints.
				this.teamEventTeamInfo.ParseByteStream(ref stream, ref pos);
			}
			catch( System.Exception e ) { 
				Interface.AsyncSocketErrorEventArgs evt = new Interface.AsyncSocketErrorEventArgs( Define.dGAME_ANS_TEAM_EVENT_INFO, e.ToString(), e );
				ErrorOccured( evt );
			}
		}
	}
}
