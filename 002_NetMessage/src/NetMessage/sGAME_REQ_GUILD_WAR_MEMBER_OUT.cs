/*
 * Sends a request with no body: offset stays at 0 and only this packet's id goes to Send. A send
 * that returns false is raised as an exception and then caught, so the only sign of failure is the
 * ErrorOccured report.
 */
using System;
using System.Net.Sockets;
using Interface;

namespace NetMessage
{
	public class sGAME_REQ_GUILD_WAR_MEMBER_OUT : AsyncSocketClass
	{
		public	sGAME_REQ_GUILD_WAR_MEMBER_OUT(AsyncSocketErrorEventHandler handler)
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
				if (client.Send((int)eSERVER_TYPE.SERVER_GAME, offset, (UInt16)PktFuncInfo.HTS_REQ_GUILD_WAR_MEMBER_OUT, stream) == false)
				{
					throw new Exception (CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
				}
			}
			catch (Exception e)
			{
				AsyncSocketErrorEventArgs args = new AsyncSocketErrorEventArgs(PktFuncInfo.HTS_REQ_GUILD_WAR_MEMBER_OUT, e.ToString(), e);
				
				ErrorOccured(args);
			}
		}
	}
}
