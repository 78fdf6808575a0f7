/*
 * Decodes a loading progress notice: a ushort player id followed by a percent byte, read from the
 * start of the stream, with failures reported through ErrorOccured.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Notice of how far a player has loaded the hole.
	/// </summary>
	public class sGAME_NOT_GAME_LOADING : AsyncSocketClass
	{
		public ushort uniqueId;
		public byte percent;

		public sGAME_NOT_GAME_LOADING(AsyncSocketErrorEventHandler handler)
		{
			OnError += handler;
		}

		public void ParseByteStream(ref byte[] stream)
		{
			int pos = 0;

			try
			{
				CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref uniqueId);
				// Read as a single byte, so the value stays in 0 to 255.
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref percent);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(23432, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
