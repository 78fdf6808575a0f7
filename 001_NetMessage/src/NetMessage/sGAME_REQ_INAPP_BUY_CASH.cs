/*
 * Builds an in-app cash buy request: shopId, receiptDataCount and then the receipt bytes, sent
 * under id 21276.
 */
using UnityEngine;
using System;
using Interface;
namespace NetMessage
{
	public class sGAME_REQ_INAPP_BUY_CASH : AsyncSocketClass
	{
		public int shopId;
		public ushort receiptDataCount;
		public byte[] receiptData;
		public sGAME_REQ_INAPP_BUY_CASH(AsyncSocketErrorEventHandler handler)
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
				// The count is written ahead of the bytes so the receiver can tell where the
				// receipt ends. It is also the length passed to MultiByteToStream, so it has to
				// agree with receiptData.
				CONVERT_DATA.UShortToStream(ref byteStream, ref i, receiptDataCount);
				CONVERT_DATA.MultiByteToStream(ref byteStream, ref i, receiptData, receiptDataCount);
				if(!client.Send( 20000,(ushort)i,21276, byteStream)){
					throw new System.Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
				}
			}catch(System.Exception ex){
				AsyncSocketErrorEventArgs args = new AsyncSocketErrorEventArgs(21276,ex.ToString(),ex);
				ErrorOccured(args);
				return;
			}
		}	
	};	
}
