/*
 * Wraps a single CLUBITEM that parses itself from the start of the stream, reporting any decoding
 * exception through ErrorOccured.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Notice of a club gained.
	/// </summary>
	public class sGAME_NOT_CLUB_GAIN : AsyncSocketClass
	{
		public CLUBITEM clubInfo;

		public sGAME_NOT_CLUB_GAIN(AsyncSocketErrorEventHandler handler)
		{
			clubInfo = new CLUBITEM();
			OnError += handler;
		}

		public void ParseByteStream(ref byte[] stream)
		{
			int pos = 0;

			try
			{
				// The CLUBITEM created in the constructor is refilled in place.
				clubInfo.ParseByteStream(ref stream, ref pos);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(23417, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
