/*
 * Wraps a single TROPHY_INFO parsed from the first byte; the object is built once, refilled on
 * each parse, and errors are reported through ErrorOccured.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Notice of a trophy gained.
	/// </summary>
	public class sGAME_NOT_GAIN_TROPHY : AsyncSocketClass
	{
		public TROPHY_INFO trophyInfo;

		public sGAME_NOT_GAIN_TROPHY(AsyncSocketErrorEventHandler handler)
		{
			trophyInfo = new TROPHY_INFO();
			OnError += handler;
		}

		public void ParseByteStream(ref byte[] stream)
		{
			int pos = 0;

			try
			{
				trophyInfo.ParseByteStream(ref stream, ref pos);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(23415, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
