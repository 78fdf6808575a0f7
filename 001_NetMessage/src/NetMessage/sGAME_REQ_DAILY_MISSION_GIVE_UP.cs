/*
 * Sends the request to give up the daily missions with an empty body. Any send failure is passed
 * to ErrorOccured, tagged with the request id 21380.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Gives up the daily missions.
	/// </summary>
	public class sGAME_REQ_DAILY_MISSION_GIVE_UP : AsyncSocketClass
	{

		public sGAME_REQ_DAILY_MISSION_GIVE_UP(AsyncSocketErrorEventHandler handler)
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
				// No field is written, so pos is still 0 and Send gets a zero-length body.
				if (!client.Send(20000, pos, 21380, stream))
					throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(21380, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
