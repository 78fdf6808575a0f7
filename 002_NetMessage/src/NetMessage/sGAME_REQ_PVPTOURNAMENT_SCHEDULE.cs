/*
 * Sends a request without a body: the buffer is allocated and cleared, but offset stays 0 when it
 * reaches Send with this packet's id. A false return is raised as an exception and caught, so the
 * caller learns of it only through ErrorOccured.
 */
using System;
using System.Net.Sockets;
using Interface;

namespace NetMessage
{
	public class sGAME_REQ_PVPTOURNAMENT_SCHEDULE : AsyncSocketClass
	{
		public	sGAME_REQ_PVPTOURNAMENT_SCHEDULE(AsyncSocketErrorEventHandler handler)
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
				if (client.Send((int)eSERVER_TYPE.SERVER_GAME, offset, (UInt16)PktFuncInfo.HTS_REQ_PVPTOURNAMENT_SCHEDULE, stream) == false)
				{
					throw new Exception (CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
				}
			}
			catch (Exception e)
			{
				AsyncSocketErrorEventArgs args = new AsyncSocketErrorEventArgs(PktFuncInfo.HTS_REQ_PVPTOURNAMENT_SCHEDULE, e.ToString(), e);
				
				ErrorOccured(args);
			}
		}
	}
}
