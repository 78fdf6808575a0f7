/*
 * Decodes an unplayable-ball notice: a ushort player id followed by three doubles giving the drop
 * position, all read in order from the start of the stream. Decoding exceptions are caught and
 * reported through ErrorOccured.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Notice of a player's unplayable ball and where it was dropped.
	/// </summary>
	public class sGAME_NOT_GAME_UNPLAYABLE : AsyncSocketClass
	{
		public ushort uniqueId;
		public double balldstx;
		public double balldsty;
		public double balldstz;

		public sGAME_NOT_GAME_UNPLAYABLE(AsyncSocketErrorEventHandler handler)
		{
			OnError += handler;
		}

		public void ParseByteStream(ref byte[] stream)
		{
			int pos = 0;

			try
			{
				CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref uniqueId);
				// The three coordinates are read in x, y, z order; since all are doubles, a
				// misordering would not fail but would swap axes.
				CONVERT_DATA.StreamToDouble(ref stream, ref pos, ref balldstx);
				CONVERT_DATA.StreamToDouble(ref stream, ref pos, ref balldsty);
				CONVERT_DATA.StreamToDouble(ref stream, ref pos, ref balldstz);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(23426, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
