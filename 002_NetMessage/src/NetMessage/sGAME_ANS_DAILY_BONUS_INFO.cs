/*
 * Parses the daily bonus answer by reading ack and err, then a DAILY_BONUS_INFO block, then the
 * rewardRecv byte, starting from position 0 of the received stream.
 */
using System;
using Interface;

namespace NetMessage {
	public class sGAME_ANS_DAILY_BONUS_INFO : Interface.AsyncSocketClass {

		public byte ack;
		public ushort err;
		public DAILY_BONUS_INFO dailyBonusInfo;
		public byte	rewardRecv;


		//Constructor
		public sGAME_ANS_DAILY_BONUS_INFO( Interface.AsyncSocketErrorEventHandler handler ) {
			// Created up front so ParseByteStream can fill the nested record in place.
			dailyBonusInfo = new DAILY_BONUS_INFO();
			this.OnError += handler;
		}

		public void ParseByteStream( ref byte[] stream ) {
			int pos = 0;

			try { 
				CONVERT_DATA.StreamToByte( ref stream, ref pos, ref this.ack);
				CONVERT_DATA.StreamToUShort( ref stream, ref pos, ref this.err);
				dailyBonusInfo.ParseByteStream( ref stream, ref pos);
				CONVERT_DATA.StreamToByte( ref stream, ref pos, ref this.rewardRecv);

			}
			catch( System.Exception e ) { 
				// Any read failure, including one inside the nested block, is reported once with
				// this answer's id.
				Interface.AsyncSocketErrorEventArgs evt = new Interface.AsyncSocketErrorEventArgs( Define.dGAME_ANS_DAILY_BONUS_INFO, e.ToString(), e );
				ErrorOccured( evt );
			}
		}
	}
}
