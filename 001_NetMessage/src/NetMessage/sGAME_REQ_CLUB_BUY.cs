using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Buys clubs: count goods ids paid with the given money type.
	/// </summary>
	public class sGAME_REQ_CLUB_BUY : AsyncSocketClass
	{
		public byte moneyType;
		public byte count;
		public int[] shopId;

		public sGAME_REQ_CLUB_BUY(AsyncSocketErrorEventHandler handler)
		{
			shopId = new int[SIZE_DEFINE.MAX_PACKAGE_COUNT];
			OnError += handler;
		}

		public void MakeByteStream(CClient client)
		{
			byte[] stream = new byte[10240];
			int pos = 0;
			Array.Clear(stream, 0, 10240);

			try
			{
				CONVERT_DATA.ByteToStream(ref stream, ref pos, moneyType);
				CONVERT_DATA.ByteToStream(ref stream, ref pos, count);
				// All slots are sent; only the first count are used.
				for (int i = 0; i < SIZE_DEFINE.MAX_PACKAGE_COUNT; i++)
					CONVERT_DATA.IntToStream(ref stream, ref pos, shopId[i]);

				if (!client.Send(20000, pos, 21109, stream))
					throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(21109, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
