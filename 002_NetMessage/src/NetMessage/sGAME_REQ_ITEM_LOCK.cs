/*
 * Sends a lock request built from the public fields, which the caller fills first. The body is a
 * one-byte lockCount, then lockCount entries from each of the three parallel arrays. The offset
 * after the writes is handed to Send with the packet id. A failed send or a write exception is
 * reported through ErrorOccured.
 */
using System;
using System.Net.Sockets;
using Interface;

namespace NetMessage
{
	public class sGAME_REQ_ITEM_LOCK : AsyncSocketClass
	{
		public byte lockCount = 0;
		public byte[] itemType = new byte[100];
		public sbyte[] inventoryIndex = new sbyte[100];
		public byte[] lockState = new byte[100];

		public	sGAME_REQ_ITEM_LOCK(AsyncSocketErrorEventHandler handler)
		{
			Array.Clear(itemType, 0, 100);
			Array.Clear(inventoryIndex, 0, 100);
			Array.Clear(lockState, 0, 100);
			
			OnError += handler;
		}
		
		public	void	MakeByteStream(CClient client)
		{
			byte[] stream = new byte[CONSTANT.ASYNC_SOCKET_BUFFER_SIZE];
			int offset = 0;
			Array.Clear(stream, 0, CONSTANT.ASYNC_SOCKET_BUFFER_SIZE);
			
			try
			{
				CONVERT_DATA.ByteToStream (ref stream, ref offset, lockCount);
				// The arrays are written one after another, not interleaved. For example, a
				// lockCount of 2 writes itemType[0..1], then inventoryIndex[0..1], then
				// lockState[0..1].
				CONVERT_DATA.MultiByteToStream (ref stream, ref offset, itemType, (int)lockCount);
				CONVERT_DATA.MultiSByteToStream (ref stream, ref offset, inventoryIndex, (int)lockCount);
				CONVERT_DATA.MultiByteToStream (ref stream, ref offset, lockState, (int)lockCount);
				if (client.Send((int)eSERVER_TYPE.SERVER_GAME, offset, (UInt16)PktFuncInfo.HTS_REQ_ITEM_LOCK, stream) == false)
				{
					throw new Exception (CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
				}
			}
			catch (Exception e)
			{
				AsyncSocketErrorEventArgs args = new AsyncSocketErrorEventArgs(PktFuncInfo.HTS_REQ_ITEM_LOCK, e.ToString(), e);
				
				ErrorOccured(args);
			}
		}
	}
}
