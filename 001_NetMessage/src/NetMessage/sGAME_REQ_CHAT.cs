/*
 * Builds a chat request: CHAT_INFO serializes itself into a 10240-byte buffer, and the bytes
 * written are sent under id 21018. Serialization and send failures are both reported with that
 * same id.
 */
using UnityEngine;
using System;
using Interface;
namespace NetMessage
{
	public class sGAME_REQ_CHAT : AsyncSocketClass
	{
		public CHAT_INFO chatInfo;
		public sGAME_REQ_CHAT(AsyncSocketErrorEventHandler handler)
		{
			chatInfo = new CHAT_INFO();
			OnError += handler;
		}
		
		public void MakeByteStream(CClient client)
		{
			byte[] byteStream = new byte[10240];
			int i = 0;
			System.Array.Clear(byteStream, 0, 10240);
			try{				
				chatInfo.MakeByteStream( ref byteStream, ref i );
				// A false return from Send is turned into an exception, so both kinds of failure
				// share the catch below.
				if(!client.Send( 20000,(ushort)i,21018, byteStream)){
					throw new System.Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
				}
			}catch(System.Exception ex){
				AsyncSocketErrorEventArgs args = new AsyncSocketErrorEventArgs(21018,ex.ToString(),ex);
				ErrorOccured(args);
				return;
			}
		}	
	};	
}
