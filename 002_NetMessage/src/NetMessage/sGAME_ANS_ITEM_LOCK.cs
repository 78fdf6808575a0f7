/*
 * Decodes a lock result list: a one-byte count, then three parallel arrays that each hold that
 * many entries. The arrays are laid out one whole array after another, and entry i of itemType,
 * inventoryIndex and lockState belong together.
 */
using System;
using System.Net.Sockets;
using Interface;

namespace NetMessage
{
	public class sGAME_ANS_ITEM_LOCK : AsyncSocketClass
	{
		public byte ack = 0;
		public UInt16 err = StrErrorMsg.ERR_NONE;
		public byte lockCount = 0;
		public byte[] itemType = new byte[100];
		public sbyte[] inventoryIndex = new sbyte[100];
		public byte[] lockState = new byte[100];

		public	sGAME_ANS_ITEM_LOCK(AsyncSocketErrorEventHandler handler)
		{
			Array.Clear(itemType, 0, 100);
			Array.Clear(inventoryIndex, 0, 100);
			Array.Clear(lockState, 0, 100);
			
			OnError += handler;
		}
		
		public	void	ParseByteStream(ref byte[] stream)
		{
			int offset = 0;
			try
			{
				CONVERT_DATA.StreamToByte (ref stream, ref offset, ref ack);
				CONVERT_DATA.StreamToUShort (ref stream, ref offset, ref err);
				CONVERT_DATA.StreamToByte (ref stream, ref offset, ref lockCount);
				// Each array read takes lockCount elements. For example, a count of 2 reads two
				// itemType bytes, then two inventoryIndex values, then two lockState bytes, and
				// slots 2–99 keep their earlier values.
				CONVERT_DATA.StreamToMultiByte (ref stream, ref offset, ref itemType, lockCount);
				CONVERT_DATA.StreamToMultiSByte (ref stream, ref offset, ref inventoryIndex, lockCount);
				CONVERT_DATA.StreamToMultiByte (ref stream, ref offset, ref lockState, lockCount);
			}
			catch (Exception e)
			{
				AsyncSocketErrorEventArgs args = new AsyncSocketErrorEventArgs(PktFuncInfo.STH_ANS_ITEM_LOCK, e.ToString(), e);
				
				ErrorOccured(args);
			}
		}
	}
}
