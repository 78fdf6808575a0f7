/*
 * Wraps a single ETCITEM parsed from the start of the stream; it is created once and refilled on
 * each parse, with failures passed to ErrorOccured.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Notice of etc items gained.
	/// </summary>
	public class sGAME_NOT_ETC_GAIN : AsyncSocketClass
	{
		public ETCITEM etcInfo;

		public sGAME_NOT_ETC_GAIN(AsyncSocketErrorEventHandler handler)
		{
			etcInfo = new ETCITEM();
			OnError += handler;
		}

		public void ParseByteStream(ref byte[] stream)
		{
			int pos = 0;

			try
			{
				etcInfo.ParseByteStream(ref stream, ref pos);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(23421, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
