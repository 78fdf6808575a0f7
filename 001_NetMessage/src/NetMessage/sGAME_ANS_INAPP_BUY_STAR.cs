/*
 * Decodes the answer to an in-app star buy: the status byte, the ushort error and remainStar as an
 * int. Failures are reported as 22291.
 */
using UnityEngine;
using System;
using Interface;
namespace NetMessage
{
	public class sGAME_ANS_INAPP_BUY_STAR : AsyncSocketClass
	{
		public byte ack;
		public ushort err;
		public int remainStar;
		public sGAME_ANS_INAPP_BUY_STAR(AsyncSocketErrorEventHandler handler)
		{
			OnError += handler;
		}
		
		public void ParseByteStream( ref byte[] stream )
		{
			int nStartPos = 0;
			try{
				CONVERT_DATA.StreamToByte( ref stream, ref nStartPos, ref ack );
				CONVERT_DATA.StreamToUShort( ref stream, ref nStartPos, ref err );
				// remainStar is the last field; if reading it fails, ack and err have already been
				// assigned.
				CONVERT_DATA.StreamToInt( ref stream, ref nStartPos, ref remainStar);
			}catch(System.Exception ex){
				AsyncSocketErrorEventArgs args = new AsyncSocketErrorEventArgs(22291,ex.ToString(),ex);
				ErrorOccured(args);
				return;
			}
		}	
	};
}
