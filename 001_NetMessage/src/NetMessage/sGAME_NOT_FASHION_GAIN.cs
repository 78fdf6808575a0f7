using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Notice of a fashion set gained, with the ability points and collection after it.
	/// </summary>
	public class sGAME_NOT_FASHION_GAIN : AsyncSocketClass
	{
		public ushort fashionInfo;
		public ushort abtPoint;
		public ushort abtCollection;

		public sGAME_NOT_FASHION_GAIN(AsyncSocketErrorEventHandler handler)
		{
			OnError += handler;
		}

		public void ParseByteStream(ref byte[] stream)
		{
			int pos = 0;

			try
			{
				CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref fashionInfo);
				CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref abtPoint);
				CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref abtCollection);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(23416, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
