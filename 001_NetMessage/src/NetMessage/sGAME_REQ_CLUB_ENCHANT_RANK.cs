/*
 * Builds a club enchant-rank request in two steps. The buffer overload writes eleven one-byte
 * fields from offset 0 and returns the cursor. The client overload allocates the buffer, calls the
 * buffer overload and sends that many bytes under id 21183, and both overloads report failures
 * with that id.
 */
using UnityEngine;
using System;
using Interface;
namespace NetMessage
{
	public class sGAME_REQ_CLUB_ENCHANT_RANK : AsyncSocketClass , I_MAKE_STREAM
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
		public sGAME_REQ_CLUB_ENCHANT_RANK(AsyncSocketErrorEventHandler handler)
		{
			OnError += handler;
		}
		
		/// <summary>
		/// Returns the number of bytes written. On a write failure it reports the error itself and
		/// still returns the offset reached, so callers receive a length either way.
		/// </summary>
		public int MakeByteStream(ref byte[] stream)
		{
			 int nStartPos = 0;
			try{				
				CONVERT_DATA.ByteToStream(ref stream, ref nStartPos, enchantMode);
				CONVERT_DATA.SByteToStream(ref stream, ref nStartPos, enchantItemInvenIndex);
				CONVERT_DATA.SByteToStream(ref stream, ref nStartPos, recipeItemInvenIndex);
				// The single sale and successUp indexes are written before the numbered three of
				// each, following the field declaration order.
				CONVERT_DATA.SByteToStream(ref stream, ref nStartPos, saleItemInvenIndex);
				CONVERT_DATA.SByteToStream(ref stream, ref nStartPos, successUpItemInvenIndex);
				CONVERT_DATA.SByteToStream(ref stream, ref nStartPos, saleItemInvenIndex1);
				CONVERT_DATA.SByteToStream(ref stream, ref nStartPos, saleItemInvenIndex2);
				CONVERT_DATA.SByteToStream(ref stream, ref nStartPos, saleItemInvenIndex3);
				CONVERT_DATA.SByteToStream(ref stream, ref nStartPos, successUpItemInvenIndex1);
				CONVERT_DATA.SByteToStream(ref stream, ref nStartPos, successUpItemInvenIndex2);
				CONVERT_DATA.SByteToStream(ref stream, ref nStartPos, successUpItemInvenIndex3);
			}catch(System.Exception ex){
				AsyncSocketErrorEventArgs args = new AsyncSocketErrorEventArgs(21183,ex.ToString(),ex);
				ErrorOccured(args);
			}
			return nStartPos;
			
		}	
		public void MakeByteStream(CClient client)
		{
			byte[] byteStream = new byte[10240];
			int i = 0;
			System.Array.Clear(byteStream, 0, 10240);
			try{				
				i = MakeByteStream(ref byteStream);
				// The returned cursor becomes the body length; eleven byte-sized fields give 11
				// when each write advances by one.
				if(!client.Send( 20000,(ushort)i,21183, byteStream)){
					throw new System.Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
				}
			}catch(System.Exception ex){
				AsyncSocketErrorEventArgs args = new AsyncSocketErrorEventArgs(21183,ex.ToString(),ex);
				ErrorOccured(args);
				return;
			}
		}	
	};	
}
