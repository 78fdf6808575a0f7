using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Notice that a player left; the computer plays on for them.
	/// </summary>
	public class sGAME_NOT_PLAYERCLOSE : AsyncSocketClass
	{
		public ushort uniqueId;

		public sGAME_NOT_PLAYERCLOSE(AsyncSocketErrorEventHandler handler)
		{
			OnError += handler;
		}

		public void ParseByteStream(ref byte[] stream)
		{
			int pos = 0;

			try
			{
				CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref uniqueId);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(23430, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
