/*
 * Decodes the answer to a club enchant-max expansion request. The status pair comes first, then
 * mode, expansionType, moneyType and money. A nested club item follows and is read from the same
 * cursor, and any failure is reported with 22309.
 */
using UnityEngine;
using System;
using Interface;
namespace NetMessage
{
	public class sGAME_ANS_CLUB_ENCHANTMAX_EXPANSION : AsyncSocketClass
	{
		public byte ack;
		public ushort err;
		public byte mode;
		public byte expansionType;
		public byte moneyType;
		public int money;
		public CLUBITEM clubItem;
		public sGAME_ANS_CLUB_ENCHANTMAX_EXPANSION(AsyncSocketErrorEventHandler handler)
		{
			// The club item is created once here and refilled by every later parse, so code
			// holding a reference to it sees each new answer.
			clubItem = new CLUBITEM();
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
				clubItem.ParseByteStream( ref stream, ref nStartPos);
			}catch(System.Exception ex){
				AsyncSocketErrorEventArgs args = new AsyncSocketErrorEventArgs(22309,ex.ToString(),ex);
				ErrorOccured(args);
				return;
			}
		}	
	};
}
