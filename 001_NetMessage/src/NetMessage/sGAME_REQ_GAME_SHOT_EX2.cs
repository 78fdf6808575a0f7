/*
 * Sends where this player's ball stopped and its flight path. A SHOT_INFO_EX created in the
 * constructor writes itself into the buffer, which is sent under id 21037. Failures go to
 * ErrorOccured.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Sends where this player's ball stopped and its flight path.
	/// </summary>
	public class sGAME_REQ_GAME_SHOT_EX2 : AsyncSocketClass
	{
		/// <summary>
		/// Never null after construction; set its fields before sending.
		/// </summary>
		public SHOT_INFO_EX shotInfo;

		public sGAME_REQ_GAME_SHOT_EX2(AsyncSocketErrorEventHandler handler)
		{
			shotInfo = new SHOT_INFO_EX();
			OnError += handler;
		}

		public void MakeByteStream(CClient client)
		{
			byte[] stream = new byte[10240];
			int pos = 0;
			Array.Clear(stream, 0, 10240);

			try
			{
				// SHOT_INFO_EX advances pos, which then becomes the body length.
				shotInfo.MakeByteStream(ref stream, ref pos);

				if (!client.Send(20000, pos, 21037, stream))
					throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(21037, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
