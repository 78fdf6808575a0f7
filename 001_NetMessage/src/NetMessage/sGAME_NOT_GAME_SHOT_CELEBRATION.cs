/*
 * Decodes a shot celebration notice holding only the celebrating player's ushort id, read from the
 * first byte; decoding errors go to ErrorOccured.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Notice that a player celebrated a shot.
	/// </summary>
	public class sGAME_NOT_GAME_SHOT_CELEBRATION : AsyncSocketClass
	{
		public ushort celebratorUniqueId;

		public sGAME_NOT_GAME_SHOT_CELEBRATION(AsyncSocketErrorEventHandler handler)
		{
			OnError += handler;
		}

		public void ParseByteStream(ref byte[] stream)
		{
			int pos = 0;

			try
			{
				CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref celebratorUniqueId);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(23413, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
