/*
 * Sends this player's shot. A SHOT_INFO1 created in the constructor serializes itself into the
 * buffer, which is sent under id 21036. Exceptions are reported through ErrorOccured.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Sends the shot this player has just made.
	/// </summary>
	public class sGAME_REQ_GAME_SHOT_EX : AsyncSocketClass
	{
		/// <summary>
		/// Created by the constructor; the caller fills it before MakeByteStream.
		/// </summary>
		public SHOT_INFO1 shotInfo;

		public sGAME_REQ_GAME_SHOT_EX(AsyncSocketErrorEventHandler handler)
		{
			shotInfo = new SHOT_INFO1();
			OnError += handler;
		}

		public void MakeByteStream(CClient client)
		{
			byte[] stream = new byte[10240];
			int pos = 0;
			Array.Clear(stream, 0, 10240);

			try
			{
				// Layout and length come from SHOT_INFO1, which advances pos.
				shotInfo.MakeByteStream(ref stream, ref pos);

				if (!client.Send(20000, pos, 21036, stream))
					throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(21036, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
