/*
 * Decodes a reply of ack, err, a one-byte count and a 32-bit money value, followed by two fixed
 * blocks of 10 entries each. The first block holds item types and the second holds signed
 * inventory indexes.
 */
using System;
using System.Net.Sockets;
using Interface;

namespace NetMessage
{
	public class sGAME_ANS_ITEM_SELECTED_SELL : AsyncSocketClass
	{
		public byte ack = 0;
		public UInt16 err = StrErrorMsg.ERR_NONE;
		public byte sellCount = 0;
		public Int32 gMoney = 0;
		public byte[] itemType = new byte[10];
		public sbyte[] inventoryIndex = new sbyte[10];

		public	sGAME_ANS_ITEM_SELECTED_SELL(AsyncSocketErrorEventHandler handler)
		{
			Array.Clear(itemType, 0, 10);
			Array.Clear(inventoryIndex, 0, 10);
			
			OnError += handler;
		}
		
		public	void	ParseByteStream(ref byte[] stream)
		{
			int offset = 0;
			try
			{
				CONVERT_DATA.StreamToByte (ref stream, ref offset, ref ack);
				CONVERT_DATA.StreamToUShort (ref stream, ref offset, ref err);
				CONVERT_DATA.StreamToByte (ref stream, ref offset, ref sellCount);
				CONVERT_DATA.StreamToInt (ref stream, ref offset, ref gMoney);
				// Both blocks are read at their full length of 10 whatever sellCount says, so the
				// packet always carries 20 array entries after the money field.
				CONVERT_DATA.StreamToMultiByte (ref stream, ref offset, ref itemType, 10);
				CONVERT_DATA.StreamToMultiSByte (ref stream, ref offset, ref inventoryIndex, 10);
			}
			catch (Exception e)
			{
				AsyncSocketErrorEventArgs args = new AsyncSocketErrorEventArgs(PktFuncInfo.STH_ANS_ITEM_SELECTED_SELL, e.ToString(), e);
				
				ErrorOccured(args);
			}
		}
	}
}
