/*
 * Wraps a single CORVERITEM read from the first byte of the stream; the item is created once and
 * refilled on each parse, and errors go to ErrorOccured.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Notice of a club cover gained.
	/// </summary>
	public class sGAME_NOT_CORVER_GAIN : AsyncSocketClass
	{
		public CORVERITEM corverItem;

		public sGAME_NOT_CORVER_GAIN(AsyncSocketErrorEventHandler handler)
		{
			corverItem = new CORVERITEM();
			OnError += handler;
		}

		public void ParseByteStream(ref byte[] stream)
		{
			int pos = 0;

			try
			{
				corverItem.ParseByteStream(ref stream, ref pos);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(23418, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
