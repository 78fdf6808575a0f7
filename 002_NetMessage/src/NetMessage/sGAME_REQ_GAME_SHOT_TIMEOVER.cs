/*
 * Sends a request that has no body. A zeroed buffer is allocated and offset stays 0, so Send
 * receives zero body bytes along with this packet's id. A false return from Send is turned into an
 * exception, which the catch reports through ErrorOccured.
 */
using System;
using System.Net.Sockets;
using Interface;

namespace NetMessage
{
	public class sGAME_REQ_GAME_SHOT_TIMEOVER : AsyncSocketClass
	{
		public	sGAME_REQ_GAME_SHOT_TIMEOVER(AsyncSocketErrorEventHandler handler)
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
				if (client.Send((int)eSERVER_TYPE.SERVER_GAME, offset, (UInt16)PktFuncInfo.HTS_REQ_GAEM_SHOT_TIMEOVER, stream) == false)
				{
					throw new Exception (CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
				}
			}
			catch (Exception e)
			{
				AsyncSocketErrorEventArgs args = new AsyncSocketErrorEventArgs(PktFuncInfo.HTS_REQ_GAEM_SHOT_TIMEOVER, e.ToString(), e);
				
				ErrorOccured(args);
			}
		}
	}
}
