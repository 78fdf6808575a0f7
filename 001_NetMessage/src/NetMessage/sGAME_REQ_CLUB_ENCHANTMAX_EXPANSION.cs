/*
 * Builds and sends a club enchant-max expansion request made of invenIndex, mode and
 * expansionType, written in that order and sent under id 21293.
 */
using UnityEngine;
using System;
using Interface;
namespace NetMessage
{
	public class sGAME_REQ_CLUB_ENCHANTMAX_EXPANSION : AsyncSocketClass
	{
		public sbyte invenIndex;
		public byte mode;
		public byte expansionType;
		public sGAME_REQ_CLUB_ENCHANTMAX_EXPANSION(AsyncSocketErrorEventHandler handler)
		{
			OnError += handler;
		}
		
		public void MakeByteStream(CClient client)
		{
			byte[] byteStream = new byte[10240];
			int i = 0;
			System.Array.Clear(byteStream, 0, 10240);
			try{				
				CONVERT_DATA.SByteToStream(ref byteStream, ref i, invenIndex);
				CONVERT_DATA.ByteToStream(ref byteStream, ref i, mode);
				CONVERT_DATA.ByteToStream(ref byteStream, ref i, expansionType);
				// i, the cursor after the last write, is the body length. With three one-byte
				// values it is 3, assuming each write advances by its value's size, and a cursor
				// inside the 10240-byte buffer fits the ushort cast.
				if(!client.Send( 20000,(ushort)i,21293, byteStream)){
					throw new System.Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
				}
			}catch(System.Exception ex){
				AsyncSocketErrorEventArgs args = new AsyncSocketErrorEventArgs(21293,ex.ToString(),ex);
				ErrorOccured(args);
				return;
			}
		}	
	};	
}
