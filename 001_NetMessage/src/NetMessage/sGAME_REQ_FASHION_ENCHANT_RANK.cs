/*
 * Builds a fashion enchant-rank request from slotId and enchantMode. The buffer overload writes
 * them and returns the length, which the client overload then sends under id 21184.
 */
using UnityEngine;
using System;
using Interface;
namespace NetMessage
{
	public class sGAME_REQ_FASHION_ENCHANT_RANK : AsyncSocketClass , I_MAKE_STREAM
	{
		public byte slotId;
		public byte enchantMode;
		public sGAME_REQ_FASHION_ENCHANT_RANK(AsyncSocketErrorEventHandler handler)
		{
			OnError += handler;
		}
		
		/// <summary>
		/// Writes slotId before enchantMode starting at offset 0, so a caller's buffer needs room
		/// for both; the return value is the cursor after them, even when a write fails.
		/// </summary>
		public int MakeByteStream(ref byte[] stream)
		{
			 int nStartPos = 0;
			try{				
				CONVERT_DATA.ByteToStream(ref stream, ref nStartPos, slotId);
				CONVERT_DATA.ByteToStream(ref stream, ref nStartPos, enchantMode);
			}catch(System.Exception ex){
				AsyncSocketErrorEventArgs args = new AsyncSocketErrorEventArgs(21184,ex.ToString(),ex);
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
				if(!client.Send( 20000,(ushort)i,21184, byteStream)){
					throw new System.Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
				}
			}catch(System.Exception ex){
				AsyncSocketErrorEventArgs args = new AsyncSocketErrorEventArgs(21184,ex.ToString(),ex);
				ErrorOccured(args);
				return;
			}
		}	
	};	
}
