/*
 * Builds an in-app star buy request that holds only the int shopId. It is sent under id 21275, and
 * failures are reported with the same id.
 */
using UnityEngine;
using System;
using Interface;
namespace NetMessage
{
	public class sGAME_REQ_INAPP_BUY_STAR : AsyncSocketClass
	{
		public int shopId;
		public sGAME_REQ_INAPP_BUY_STAR(AsyncSocketErrorEventHandler handler)
		{
			OnError += handler;
		}
		
		public void MakeByteStream(CClient client)
		{
			byte[] byteStream = new byte[10240];
			int i = 0;
			System.Array.Clear(byteStream, 0, 10240);
			try{				
				CONVERT_DATA.IntToStream(ref byteStream, ref i, shopId);
				// The body length is the cursor after the single int write.
				if(!client.Send( 20000,(ushort)i,21275, byteStream)){
					throw new System.Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
				}
			}catch(System.Exception ex){
				AsyncSocketErrorEventArgs args = new AsyncSocketErrorEventArgs(21275,ex.ToString(),ex);
				ErrorOccured(args);
				return;
			}
		}	
	};	
}
