/*
 * Decodes a drink-info answer: the status byte and ushort error, then a DRINKINFO record parsed
 * from the cursor position that follows. Failures are reported as 22287.
 */
using UnityEngine;
using System;
using Interface;
namespace NetMessage
{
	public class sGAME_ANS_DRINK_INFO : AsyncSocketClass
	{
		public byte ack;
		public ushort err;
		public DRINKINFO drinkinfo;
		public sGAME_ANS_DRINK_INFO(AsyncSocketErrorEventHandler handler)
		{
			// Allocated once; each parse overwrites this same DRINKINFO instance instead of
			// creating a new one.
			drinkinfo = new DRINKINFO();
			OnError += handler;
		}
		
		public void ParseByteStream( ref byte[] stream )
		{
			int nStartPos = 0;
			try{
				CONVERT_DATA.StreamToByte( ref stream, ref nStartPos, ref ack );
				CONVERT_DATA.StreamToUShort( ref stream, ref nStartPos, ref err );
				drinkinfo.ParseByteStream( ref stream, ref nStartPos);
			}catch(System.Exception ex){
				AsyncSocketErrorEventArgs args = new AsyncSocketErrorEventArgs(22287,ex.ToString(),ex);
				ErrorOccured(args);
				return;
			}
		}	
	};
}
