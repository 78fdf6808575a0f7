using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Notice that a player reached double par on the hole.
	/// </summary>
	public class sGAME_NOT_GAME_DOUBLEPAR : AsyncSocketClass
	{
		public ushort uniqueId;

		public sGAME_NOT_GAME_DOUBLEPAR(AsyncSocketErrorEventHandler handler)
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
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(23425, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
