/*
 * Writes emotionId as one int and sends it as request 21303; unlike the per-user variant, no
 * receiver is written.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Shows an emoticon to the whole room.
	/// </summary>
	public class sGAME_REQ_SEND_EMOTICON : AsyncSocketClass
	{
		public int emotionId;

		public sGAME_REQ_SEND_EMOTICON(AsyncSocketErrorEventHandler handler)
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
				CONVERT_DATA.IntToStream(ref stream, ref pos, emotionId);

				// A false return from Send becomes an exception, so the catch reports it with
				// 21303.
				if (!client.Send(20000, pos, 21303, stream))
					throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(21303, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
