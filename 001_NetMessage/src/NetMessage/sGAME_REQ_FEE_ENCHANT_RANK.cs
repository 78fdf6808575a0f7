/*
 * Builds a fee enchant-rank request: an itemType byte, the index, three saleItemIndex values and
 * three successUpItemIndex values. The fields are written in declaration order and sent under id
 * 21182.
 */
using UnityEngine;
using System;
using Interface;
namespace NetMessage
{
	public class sGAME_REQ_FEE_ENCHANT_RANK : AsyncSocketClass
	{
		public byte itemType;
		public sbyte index;
		public sbyte saleItemIndex1;
		public sbyte saleItemIndex2;
		public sbyte saleItemIndex3;
		public sbyte successUpItemIndex1;
		public sbyte successUpItemIndex2;
		public sbyte successUpItemIndex3;
		public sGAME_REQ_FEE_ENCHANT_RANK(AsyncSocketErrorEventHandler handler)
		{
			OnError += handler;
		}
		
		public void MakeByteStream(CClient client)
		{
			// A fresh 10240-byte buffer is made on every call, so nothing from an earlier request
			// carries over.
			byte[] byteStream = new byte[10240];
			int i = 0;
			System.Array.Clear(byteStream, 0, 10240);
			try{				
				// itemType comes first and is unsigned; all seven indexes after it are signed
				// bytes.
				CONVERT_DATA.ByteToStream(ref byteStream, ref i, itemType);
				CONVERT_DATA.SByteToStream(ref byteStream, ref i, index);
				CONVERT_DATA.SByteToStream(ref byteStream, ref i, saleItemIndex1);
				CONVERT_DATA.SByteToStream(ref byteStream, ref i, saleItemIndex2);
				CONVERT_DATA.SByteToStream(ref byteStream, ref i, saleItemIndex3);
				CONVERT_DATA.SByteToStream(ref byteStream, ref i, successUpItemIndex1);
				CONVERT_DATA.SByteToStream(ref byteStream, ref i, successUpItemIndex2);
				CONVERT_DATA.SByteToStream(ref byteStream, ref i, successUpItemIndex3);
				// The body length is the cursor after the eight writes; a failed Send becomes an
				// exception and is reported with 21182.
				if(!client.Send( 20000,(ushort)i,21182, byteStream)){
					throw new System.Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
				}
			}catch(System.Exception ex){
				AsyncSocketErrorEventArgs args = new AsyncSocketErrorEventArgs(21182,ex.ToString(),ex);
				ErrorOccured(args);
				return;
			}
		}	
	};	
}
