/*
 * Sends a keep-alive request under id 21173 with an empty body; a false return from Send is
 * reported through ErrorOccured with the same id.
 */
using UnityEngine;
using System;
using Interface;
namespace NetMessage
{
	public class sGAME_REQ_KEEPALIVE : AsyncSocketClass
	{
		public sGAME_REQ_KEEPALIVE(AsyncSocketErrorEventHandler handler)
		{
			OnError += handler;
		}
		
		public void MakeByteStream(CClient client)
		{
			byte[] byteStream = new byte[10240];
			int i = 0;
			System.Array.Clear(byteStream, 0, 10240);
			try{				
				// i is never advanced, so the body length handed to Send is 0.
				if(!client.Send( 20000,(ushort)i,21173, byteStream)){
					throw new System.Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
				}
			}catch(System.Exception ex){
				AsyncSocketErrorEventArgs args = new AsyncSocketErrorEventArgs(21173,ex.ToString(),ex);
				ErrorOccured(args);
				return;
			}
		}	
	};	
}
