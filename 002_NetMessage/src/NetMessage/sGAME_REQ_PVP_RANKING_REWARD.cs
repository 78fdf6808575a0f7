/*
 * Sends a body-less request; offset is never advanced, so Send receives zero payload bytes and
 * this packet's id. When Send returns false, the thrown exception is caught right away and
 * reported through ErrorOccured instead of reaching the caller.
 */
using System;
using System.Net.Sockets;
using Interface;

namespace NetMessage
{
	public class sGAME_REQ_PVP_RANKING_REWARD : AsyncSocketClass
	{
		public	sGAME_REQ_PVP_RANKING_REWARD(AsyncSocketErrorEventHandler handler)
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
				if (client.Send((int)eSERVER_TYPE.SERVER_GAME, offset, (UInt16)PktFuncInfo.HTS_REQ_PVP_RANKING_REWARD, stream) == false)
				{
					throw new Exception (CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
				}
			}
			catch (Exception e)
			{
				AsyncSocketErrorEventArgs args = new AsyncSocketErrorEventArgs(PktFuncInfo.HTS_REQ_PVP_RANKING_REWARD, e.ToString(), e);
				
				ErrorOccured(args);
			}
		}
	}
}
