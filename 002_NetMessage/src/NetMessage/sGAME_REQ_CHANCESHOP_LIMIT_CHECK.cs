/*
 * Sends one request to the game server with seriesid as its only int field, passing the bytes
 * written and the protocol id to CClient.Send. Any exception, including a false Send, is reported
 * through ErrorOccured with this request's code to the handler given to the constructor.
 */
using System;
using Interface;

namespace NetMessage {
	public  class sGAME_REQ_CHANCESHOP_LIMIT_CHECK  : AsyncSocketClass {
		public int seriesid;

		public sGAME_REQ_CHANCESHOP_LIMIT_CHECK(AsyncSocketErrorEventHandler handler) {
			OnError += handler;

		}
		
		public void MakeByteStream(CClient client)
		{
			Byte[] bStream=new Byte[SOCKET_BUF_SIZE.DEFAULT_STREAM_BUFF];
			int pos=0;
			System.Array.Clear(bStream, 0, SOCKET_BUF_SIZE.DEFAULT_STREAM_BUFF );
			try 
			{
				CONVERT_DATA.IntToStream(ref bStream, ref pos, seriesid); 
				if(false==client.Send((int)eSERVER_TYPE.SERVER_GAME,(int)pos, (short)PROTOCOL.GAME_REQ_CHANCESHOP_LIMIT_CHECK, bStream))
					throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
			}
			catch(System.Exception e)
			{
				AsyncSocketErrorEventArgs arg = new AsyncSocketErrorEventArgs((int)GameErrOffset.CHANCESHOP_LIMIT_CHECK_REQ,e.ToString(),(Exception)e);
				ErrorOccured(arg);
			}
		}
	}
}
