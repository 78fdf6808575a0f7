/*
 * Sends a request whose body is one 32-bit value, round, which the caller sets before calling
 * MakeByteStream.
 */
using System;
using System.Net.Sockets;
using Interface;

namespace NetMessage
{
	public class sGAME_REQ_TOUR_FIRST_REWARD : AsyncSocketClass
	{
		public Int32 round = 0;

		public	sGAME_REQ_TOUR_FIRST_REWARD(AsyncSocketErrorEventHandler handler)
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
				// Writing round moves offset past the value, and that offset becomes the body
				// length given to Send. A false return from Send is thrown and caught, so it is
				// reported through ErrorOccured with this packet's id.
				CONVERT_DATA.IntToStream (ref stream, ref offset, round);
				if (client.Send((int)eSERVER_TYPE.SERVER_GAME, offset, (UInt16)PktFuncInfo.HTS_REQ_TOUR_FIRST_REWARD, stream) == false)
				{
					throw new Exception (CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
				}
			}
			catch (Exception e)
			{
				AsyncSocketErrorEventArgs args = new AsyncSocketErrorEventArgs(PktFuncInfo.HTS_REQ_TOUR_FIRST_REWARD, e.ToString(), e);
				
				ErrorOccured(args);
			}
		}
	}
}
