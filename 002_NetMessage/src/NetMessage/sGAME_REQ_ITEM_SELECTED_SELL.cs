/*
 * Sends a request built from fields the caller sets before MakeByteStream: a signed one-byte
 * sellCount, then all 10 itemType bytes and all 10 inventoryIndex values. A send failure or write
 * exception is caught and reported through ErrorOccured.
 */
using System;
using System.Net.Sockets;
using Interface;

namespace NetMessage
{
	public class sGAME_REQ_ITEM_SELECTED_SELL : AsyncSocketClass
	{
		public sbyte sellCount = 0;
		public byte[] itemType = new byte[10];
		public sbyte[] inventoryIndex = new sbyte[10];

		public	sGAME_REQ_ITEM_SELECTED_SELL(AsyncSocketErrorEventHandler handler)
		{
			Array.Clear(itemType, 0, 10);
			Array.Clear(inventoryIndex, 0, 10);
			
			OnError += handler;
		}
		
		public	void	MakeByteStream(CClient client)
		{
			byte[] stream = new byte[CONSTANT.ASYNC_SOCKET_BUFFER_SIZE];
			int offset = 0;
			Array.Clear(stream, 0, CONSTANT.ASYNC_SOCKET_BUFFER_SIZE);
			
			try
			{
				CONVERT_DATA.SByteToStream (ref stream, ref offset, sellCount);
				// Both arrays are written at their full length of 10 regardless of sellCount, so
				// the body size is fixed. Unused slots go out with whatever they hold, which is
				// zero after construction.
				CONVERT_DATA.MultiByteToStream (ref stream, ref offset, itemType, 10);
				CONVERT_DATA.MultiSByteToStream (ref stream, ref offset, inventoryIndex, 10);
				if (client.Send((int)eSERVER_TYPE.SERVER_GAME, offset, (UInt16)PktFuncInfo.HTS_REQ_ITEM_SELECTED_SELL, stream) == false)
				{
					throw new Exception (CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
				}
			}
			catch (Exception e)
			{
				AsyncSocketErrorEventArgs args = new AsyncSocketErrorEventArgs(PktFuncInfo.HTS_REQ_ITEM_SELECTED_SELL, e.ToString(), e);
				
				ErrorOccured(args);
			}
		}
	}
}
