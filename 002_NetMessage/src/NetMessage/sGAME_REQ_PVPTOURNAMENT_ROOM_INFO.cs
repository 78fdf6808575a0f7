/*
 * Sends a request that carries no fields. The cleared buffer is passed with offset 0 and this
 * packet's id. If Send reports failure by returning false, the method throws and catches its own
 * exception and reports it through ErrorOccured.
 */
using System;
using System.Net.Sockets;
using Interface;

namespace NetMessage
{
	public class sGAME_REQ_PVPTOURNAMENT_ROOM_INFO : AsyncSocketClass
	{
		public	sGAME_REQ_PVPTOURNAMENT_ROOM_INFO(AsyncSocketErrorEventHandler handler)
		{
			OnError += handler;
		}
		
		public	void	MakeByteStream(CClient client)
		{
			byte[] stream = new byte[CONSTANT.ASYNC_SOCKET_BUFFER_SIZE];
			int offset = 0;
			Array.Clear(stream, 0, CONSTANT.ASYNC_SOCKET_BUFFER_SIZE);
			
			try
			{
				if (client.Send((int)eSERVER_TYPE.SERVER_GAME, offset, (UInt16)PktFuncInfo.HTS_REQ_PVPTOURNAMENT_ROOM_INFO, stream) == false)
				{
					throw new Exception (CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
				}
			}
			catch (Exception e)
			{
				AsyncSocketErrorEventArgs args = new AsyncSocketErrorEventArgs(PktFuncInfo.HTS_REQ_PVPTOURNAMENT_ROOM_INFO, e.ToString(), e);
				
				ErrorOccured(args);
			}
		}
	}
}
