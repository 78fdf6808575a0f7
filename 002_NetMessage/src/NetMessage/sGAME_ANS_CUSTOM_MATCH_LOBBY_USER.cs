using System;
using Interface;

namespace NetMessage {
	//Request the full member list to the lobby server after entering the custom match game room

	public class sGAME_ANS_CUSTOM_MATCH_LOBBY_USER : Interface.AsyncSocketClass { // AsyncSocket message class for end-users

		/// <summary>
		/// Field order below must match the server's wire layout exactly, because each read moves
		/// pos forward.
		/// </summary>
		public byte ack;			//Server response result
		public ushort err;
		public byte userCount;		//Number of participants
		public _DATA[] userList;


		//Constructor
		public sGAME_ANS_CUSTOM_MATCH_LOBBY_USER( Interface.AsyncSocketErrorEventHandler handler ) {
			this.OnError += handler;

			int i;
			// Every slot is filled up front, so parsing can write into existing objects and
			// callers never meet a null entry.
			userList = new _DATA[Define.MAX_CUSTOM_MATCH_LOBBY_USER];
			for(i=0; i<Define.MAX_CUSTOM_MATCH_LOBBY_USER; i++) {
				userList[i] = new _DATA();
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
				// userCount is read but does not limit the loop below.
				CONVERT_DATA.StreamToByte( ref stream, ref pos, ref this.userCount);

				// All slots are always read, whatever userCount says, so the packet has a fixed
				// size. Slots past userCount keep whatever the stream holds there.
				for(int i=0 ; i<Define.MAX_CUSTOM_MATCH_LOBBY_USER; ++i) {
					userList[i].ParseByteStream(ref stream, ref pos);
				}
			}
			catch( System.Exception e ) { 
				Interface.AsyncSocketErrorEventArgs evt = new Interface.AsyncSocketErrorEventArgs( Define.dGAME_ANS_CUSTOM_MATCH_LOBBY_USER, e.ToString(), e );
				ErrorOccured( evt );
			}
		}

		//Define packet data structure class
		public class _DATA {
			public long		hubUid;					// User Hub Unique ID
			public char[]	loginId;					// User account
			public byte		grade;
			public byte		level;					// User level

			/// <summary>
			/// loginId has a fixed length of dUSER_ID_LEN, matching the fixed-width field on the
			/// wire.
			/// </summary>
			public _DATA() {
				loginId = new char[Define.dUSER_ID_LEN];
				System.Array.Clear(loginId, 0, Define.dUSER_ID_LEN);
			}

			/// <summary>
			/// For actual parsing, real data<br></br>
			/// Actual data changes on a byte stream, and the call is to pass the data received from the server.<br></br>
			/// Actual data : received from the server.
			/// </summary>
			public void ParseByteStream( ref byte[] stream, ref int pos ) {
				CONVERT_DATA.StreamToLong( ref stream, ref pos, ref this.hubUid );
				// Reads exactly dUSER_ID_LEN chars whatever the name's real length, so grade and
				// level start at a fixed offset.
				CONVERT_DATA.StreamToChar( ref stream, ref pos, ref this.loginId, Define.dUSER_ID_LEN );
				CONVERT_DATA.StreamToByte( ref stream, ref pos, ref this.grade );
				CONVERT_DATA.StreamToByte( ref stream, ref pos, ref this.level );
			}
		}
	}
}
