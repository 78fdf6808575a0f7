using UnityEngine;
using System;
using Interface;
namespace NetMessage
{
	/// <summary>
	/// Answer to the practice progress request: ack, err, then the saved stars of every course
	/// (20 records of 37 bytes and 4, as FreeRounding.LoadSaveServerData reads them).
	/// </summary>
	public class sGAME_ANS_FREEROUNDING_PROGRESS_INFO : AsyncSocketClass
	{
		public byte ack;
		public ushort err;
		public byte[] binaryData = new byte[744];
		public sGAME_ANS_FREEROUNDING_PROGRESS_INFO(AsyncSocketErrorEventHandler handler)
		{
			OnError += handler;
		}
		
		public void ParseByteStream( ref byte[] stream )
		{
			int nStartPos = 0;
			try{
				CONVERT_DATA.StreamToByte( ref stream, ref nStartPos, ref ack );
				CONVERT_DATA.StreamToUShort( ref stream, ref nStartPos, ref err );
				CONVERT_DATA.StreamToMultiByte( ref stream, ref nStartPos, ref binaryData, 744 );
			}catch(System.Exception ex){
				AsyncSocketErrorEventArgs args = new AsyncSocketErrorEventArgs(22293,ex.ToString(),ex);
				ErrorOccured(args);
				return;
			}
		}	
	};
}
