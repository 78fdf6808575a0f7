/*
 * Reads a gained golf bag from a received packet body into golfbagItem, starting at offset zero. A
 * parse failure is caught and reported with code 23419 instead of being thrown.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Notice of a golf bag gained.
	/// </summary>
	public class sGAME_NOT_GOLFBAG_GAIN : AsyncSocketClass
	{
		public GOLFBAGITEM golfbagItem;

		public sGAME_NOT_GOLFBAG_GAIN(AsyncSocketErrorEventHandler handler)
		{
			golfbagItem = new GOLFBAGITEM();
			OnError += handler;
		}

		public void ParseByteStream(ref byte[] stream)
		{
			int pos = 0;

			try
			{
				golfbagItem.ParseByteStream(ref stream, ref pos);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(23419, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
