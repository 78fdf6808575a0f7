/*
 * Decodes the answer to an in-app cash buy, which carries only the status byte and ushort error;
 * decoding failures are reported with 22292.
 */
using UnityEngine;
using System;
using Interface;
namespace NetMessage
{
	public class sGAME_ANS_INAPP_BUY_CASH : AsyncSocketClass
	{
		public byte ack;
		public ushort err;
		public sGAME_ANS_INAPP_BUY_CASH(AsyncSocketErrorEventHandler handler)
		{
			// ParseByteStream catches every exception, so parse failures are seen only through
			// what it reports.
			OnError += handler;
		}
		
		public void ParseByteStream( ref byte[] stream )
		{
			int nStartPos = 0;
			try{
				CONVERT_DATA.StreamToByte( ref stream, ref nStartPos, ref ack );
				CONVERT_DATA.StreamToUShort( ref stream, ref nStartPos, ref err );
			}catch(System.Exception ex){
				AsyncSocketErrorEventArgs args = new AsyncSocketErrorEventArgs(22292,ex.ToString(),ex);
				ErrorOccured(args);
				return;
			}
		}	
	};
}
