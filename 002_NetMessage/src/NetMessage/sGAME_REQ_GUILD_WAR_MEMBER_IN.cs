/*
 * Sends a request whose body is a single 64-bit value, reqHubUniqueId. The caller sets that field
 * before calling MakeByteStream.
 */
using System;
using System.Net.Sockets;
using Interface;

namespace NetMessage
{
	public class sGAME_REQ_GUILD_WAR_MEMBER_IN : AsyncSocketClass
	{
		public Int64 reqHubUniqueId = 0;

		public	sGAME_REQ_GUILD_WAR_MEMBER_IN(AsyncSocketErrorEventHandler handler)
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
				// Writing the value advances offset, which then tells Send how many body bytes to
				// use. A false return from Send is thrown and caught, so it is reported through
				// ErrorOccured.
				CONVERT_DATA.LongToStream (ref stream, ref offset, reqHubUniqueId);
				if (client.Send((int)eSERVER_TYPE.SERVER_GAME, offset, (UInt16)PktFuncInfo.HTS_REQ_GUILD_WAR_MEMBER_IN, stream) == false)
				{
					throw new Exception (CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
				}
			}
			catch (Exception e)
			{
				AsyncSocketErrorEventArgs args = new AsyncSocketErrorEventArgs(PktFuncInfo.HTS_REQ_GUILD_WAR_MEMBER_IN, e.ToString(), e);
				
				ErrorOccured(args);
			}
		}
	}
}
