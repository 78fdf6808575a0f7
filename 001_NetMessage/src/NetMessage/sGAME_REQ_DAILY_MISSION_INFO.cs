/*
 * Asks for the daily missions in progress with an empty body. A failed send becomes an exception,
 * which the catch hands to ErrorOccured under id 21381.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Asks for the daily missions in progress.
	/// </summary>
	public class sGAME_REQ_DAILY_MISSION_INFO : AsyncSocketClass
	{

		public sGAME_REQ_DAILY_MISSION_INFO(AsyncSocketErrorEventHandler handler)
		{
			OnError += handler;
		}

		public void MakeByteStream(CClient client)
		{
			byte[] stream = new byte[10240];
			int pos = 0;
			Array.Clear(stream, 0, 10240);

			try
			{
				// Nothing is written before this call, so the body length passed to Send is zero.
				if (!client.Send(20000, pos, 21381, stream))
					throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(21381, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
