using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Notice of the etc items left after a use: all 14 slots with their remaining counts.
	/// </summary>
	public class sGAME_NOT_ETC_EXPEND : AsyncSocketClass
	{
		public EXPENDETCINFINITEITEM[] restEtcItem;

		public sGAME_NOT_ETC_EXPEND(AsyncSocketErrorEventHandler handler)
		{
			restEtcItem = new EXPENDETCINFINITEITEM[14];
			for (int i = 0; i < 14; i++)
				restEtcItem[i] = new EXPENDETCINFINITEITEM();
			OnError += handler;
		}

		public void ParseByteStream(ref byte[] stream)
		{
			int pos = 0;

			try
			{
				for (int i = 0; i < 14; i++)
					restEtcItem[i].ParseByteStream(ref stream, ref pos);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(23422, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
