/*
 * Sends the request for the reward for finishing all daily missions. The id is written into a
 * 10240-byte buffer and sent, and any failure is passed to ErrorOccured instead of being thrown to
 * the caller.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Takes the reward for finishing all daily missions.
	/// </summary>
	public class sGAME_REQ_DAILY_MISSION_GET_WHOLE_REWARD : AsyncSocketClass
	{
		public ushort dailyMissionId;

		public sGAME_REQ_DAILY_MISSION_GET_WHOLE_REWARD(AsyncSocketErrorEventHandler handler)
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
				CONVERT_DATA.UShortToStream(ref stream, ref pos, dailyMissionId);

				// pos has been moved past the written id and is passed as the body length. A false
				// result becomes an exception, so the catch reports it under the same id, 21383.
				if (!client.Send(20000, pos, 21383, stream))
					throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(21383, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
