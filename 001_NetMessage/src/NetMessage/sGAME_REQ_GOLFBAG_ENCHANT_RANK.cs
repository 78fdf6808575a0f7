/*
 * Builds a golfbag enchant-rank request: enchantMode followed by ten signed inventory indexes,
 * written straight into the send buffer and sent under id 21288. Unlike the club request there is
 * no separate buffer overload, so this layout is produced only as part of a send.
 */
using UnityEngine;
using System;
using Interface;
namespace NetMessage
{
	public class sGAME_REQ_GOLFBAG_ENCHANT_RANK : AsyncSocketClass
	{
		public byte enchantMode;
		public sbyte enchantItemInvenIndex;
		public sbyte recipeItemInvenIndex;
		public sbyte saleItemInvenIndex;
		public sbyte successUpItemInvenIndex;
		public sbyte saleItemInvenIndex1;
		public sbyte saleItemInvenIndex2;
		public sbyte saleItemInvenIndex3;
		public sbyte successUpItemInvenIndex1;
		public sbyte successUpItemInvenIndex2;
		public sbyte successUpItemInvenIndex3;
		public sGAME_REQ_GOLFBAG_ENCHANT_RANK(AsyncSocketErrorEventHandler handler)
		{
			OnError += handler;
		}
		
		public void MakeByteStream(CClient client)
		{
			byte[] byteStream = new byte[10240];
			int i = 0;
			System.Array.Clear(byteStream, 0, 10240);
			try{				
				// The field order matches the club enchant-rank request: mode, enchant item,
				// recipe, one sale and one successUp index, then the numbered sale and successUp
				// triples.
				CONVERT_DATA.ByteToStream(ref byteStream, ref i, enchantMode);
				CONVERT_DATA.SByteToStream(ref byteStream, ref i, enchantItemInvenIndex);
				CONVERT_DATA.SByteToStream(ref byteStream, ref i, recipeItemInvenIndex);
				CONVERT_DATA.SByteToStream(ref byteStream, ref i, saleItemInvenIndex);
				CONVERT_DATA.SByteToStream(ref byteStream, ref i, successUpItemInvenIndex);
				CONVERT_DATA.SByteToStream(ref byteStream, ref i, saleItemInvenIndex1);
				CONVERT_DATA.SByteToStream(ref byteStream, ref i, saleItemInvenIndex2);
				CONVERT_DATA.SByteToStream(ref byteStream, ref i, saleItemInvenIndex3);
				CONVERT_DATA.SByteToStream(ref byteStream, ref i, successUpItemInvenIndex1);
				CONVERT_DATA.SByteToStream(ref byteStream, ref i, successUpItemInvenIndex2);
				CONVERT_DATA.SByteToStream(ref byteStream, ref i, successUpItemInvenIndex3);
				// i holds the count of bytes written and becomes the body length passed to Send.
				if(!client.Send( 20000,(ushort)i,21288, byteStream)){
					throw new System.Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
				}
			}catch(System.Exception ex){
				AsyncSocketErrorEventArgs args = new AsyncSocketErrorEventArgs(21288,ex.ToString(),ex);
				ErrorOccured(args);
				return;
			}
		}	
	};	
}
