/*
 * Decodes the answer to a golfbag enchant-max expansion request. It reads the status pair, mode,
 * expansionType, moneyType and money, then a nested golfbag item from the same cursor. Failures
 * are reported with 22310.
 */
using UnityEngine;
using System;
using Interface;
namespace NetMessage
{
	public class sGAME_ANS_GOLFBAG_ENCHANTMAX_EXPANSION : AsyncSocketClass
	{
		public byte ack;
		public ushort err;
		public byte mode;
		public byte expansionType;
		public byte moneyType;
		public int money;
		public GOLFBAGITEM golfbagItem;
		public sGAME_ANS_GOLFBAG_ENCHANTMAX_EXPANSION(AsyncSocketErrorEventHandler handler)
		{
			// A single GOLFBAGITEM lives as long as this object and is refilled on every parse
			// rather than replaced.
			golfbagItem = new GOLFBAGITEM();
			OnError += handler;
		}
		
		public void ParseByteStream( ref byte[] stream )
		{
			int nStartPos = 0;
			try{
				CONVERT_DATA.StreamToByte( ref stream, ref nStartPos, ref ack );
				CONVERT_DATA.StreamToUShort( ref stream, ref nStartPos, ref err );
				CONVERT_DATA.StreamToByte( ref stream, ref nStartPos, ref mode );
				CONVERT_DATA.StreamToByte( ref stream, ref nStartPos, ref expansionType );
				CONVERT_DATA.StreamToByte( ref stream, ref nStartPos, ref moneyType );
				CONVERT_DATA.StreamToInt( ref stream, ref nStartPos, ref money);
				golfbagItem.ParseByteStream( ref stream, ref nStartPos);
			}catch(System.Exception ex){
				AsyncSocketErrorEventArgs args = new AsyncSocketErrorEventArgs(22310,ex.ToString(),ex);
				ErrorOccured(args);
				return;
			}
		}	
	};
}
