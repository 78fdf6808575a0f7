using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Notice that a player in the room used up one of a use item.
	/// </summary>
	public class sGAME_NOT_USE_EXPEND : AsyncSocketClass
	{
		public ushort uniqueId;
		public ushort itemId;

		public sGAME_NOT_USE_EXPEND(AsyncSocketErrorEventHandler handler)
		{
			OnError += handler;
		}

		public void ParseByteStream(ref byte[] stream)
		{
			int pos = 0;

			try
			{
				CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref uniqueId);
				CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref itemId);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(23428, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
