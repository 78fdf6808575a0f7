/*
 * Builds and sends a golfbag enchant-max expansion request under id 21294. It uses the same
 * three-field layout as the club variant: invenIndex, mode, expansionType.
 */
using UnityEngine;
using System;
using Interface;
namespace NetMessage
{
	public class sGAME_REQ_GOLFBAG_ENCHANTMAX_EXPANSION : AsyncSocketClass
	{
		public sbyte invenIndex;
		public byte mode;
		public byte expansionType;
		public sGAME_REQ_GOLFBAG_ENCHANTMAX_EXPANSION(AsyncSocketErrorEventHandler handler)
		{
			OnError += handler;
		}
		
		public void MakeByteStream(CClient client)
		{
			byte[] byteStream = new byte[10240];
			int i = 0;
			System.Array.Clear(byteStream, 0, 10240);
			try{				
				// The signed invenIndex precedes the two unsigned bytes; this order is the wire
				// layout.
				CONVERT_DATA.SByteToStream(ref byteStream, ref i, invenIndex);
				CONVERT_DATA.ByteToStream(ref byteStream, ref i, mode);
				CONVERT_DATA.ByteToStream(ref byteStream, ref i, expansionType);
				// Write failures and a false Send share the catch below and the same id.
				if(!client.Send( 20000,(ushort)i,21294, byteStream)){
					throw new System.Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
				}
			}catch(System.Exception ex){
				AsyncSocketErrorEventArgs args = new AsyncSocketErrorEventArgs(21294,ex.ToString(),ex);
				ErrorOccured(args);
				return;
			}
		}	
	};	
}
