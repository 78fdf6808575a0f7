/*
 * Starts the daily missions at a level. The caller sets missionLevel, and MakeByteStream writes it
 * as the only body value, sends it, and reports any failure through ErrorOccured with id 21379.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Starts the daily missions at the chosen level.
	/// </summary>
	public class sGAME_REQ_DAILY_MISSION_START : AsyncSocketClass
	{
		/// <summary>
		/// Must be set before MakeByteStream is called. Its value at that moment is what gets sent.
		/// </summary>
		public ushort missionLevel;

		public sGAME_REQ_DAILY_MISSION_START(AsyncSocketErrorEventHandler handler)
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
				CONVERT_DATA.UShortToStream(ref stream, ref pos, missionLevel);

				// pos now counts the bytes UShortToStream wrote, so only the level is sent.
				if (!client.Send(20000, pos, 21379, stream))
					throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(21379, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
