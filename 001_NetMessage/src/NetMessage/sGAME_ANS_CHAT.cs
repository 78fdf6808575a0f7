/*
 * Decodes the answer to a chat request into a status byte and a ushort error field, and reports
 * any decoding failure through ErrorOccured with code 22018.
 */
using UnityEngine;
using System;
using Interface;
namespace NetMessage
{
	public class sGAME_ANS_CHAT : AsyncSocketClass
	{
		public byte ack;
		public ushort err;
		public sGAME_ANS_CHAT(AsyncSocketErrorEventHandler handler)
		{
			OnError += handler;
		}
		
		public void ParseByteStream( ref byte[] stream )
		{
			int nStartPos = 0;
			try{
				CONVERT_DATA.StreamToByte( ref stream, ref nStartPos, ref ack );
				CONVERT_DATA.StreamToUShort( ref stream, ref nStartPos, ref err );
			}catch(System.Exception ex){
				AsyncSocketErrorEventArgs args = new AsyncSocketErrorEventArgs(22018,ex.ToString(),ex);
				ErrorOccured(args);
				return;
			}
		}	
	};
}
