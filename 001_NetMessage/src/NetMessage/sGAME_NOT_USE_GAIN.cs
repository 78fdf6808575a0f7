/*
 * Parses one gained use item into useInfo from offset zero. The USEITEM instance is made once in
 * the constructor and refilled on each parse, and failures go to ErrorOccured with code 23420.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Notice of use items gained.
	/// </summary>
	public class sGAME_NOT_USE_GAIN : AsyncSocketClass
	{
		public USEITEM useInfo;

		public sGAME_NOT_USE_GAIN(AsyncSocketErrorEventHandler handler)
		{
			useInfo = new USEITEM();
			OnError += handler;
		}

		public void ParseByteStream(ref byte[] stream)
		{
			int pos = 0;

			try
			{
				useInfo.ParseByteStream(ref stream, ref pos);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(23420, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
