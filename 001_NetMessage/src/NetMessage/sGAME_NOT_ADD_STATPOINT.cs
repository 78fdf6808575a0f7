/*
 * Decodes a notice carrying a single ushort abtPoint value; unlike the answer messages, it has no
 * status byte or error field. Failures are reported with 23133.
 */
using UnityEngine;
using System;
using Interface;
namespace NetMessage
{
	public class sGAME_NOT_ADD_STATPOINT : AsyncSocketClass
	{
		public ushort abtPoint;
		public sGAME_NOT_ADD_STATPOINT(AsyncSocketErrorEventHandler handler)
		{
			OnError += handler;
		}
		
		public void ParseByteStream( ref byte[] stream )
		{
			// The only field is read from offset 0.
			int nStartPos = 0;
			try{
				CONVERT_DATA.StreamToUShort( ref stream, ref nStartPos, ref abtPoint );
			}catch(System.Exception ex){
				AsyncSocketErrorEventArgs args = new AsyncSocketErrorEventArgs(23133,ex.ToString(),ex);
				ErrorOccured(args);
				return;
			}
		}	
	};
}
