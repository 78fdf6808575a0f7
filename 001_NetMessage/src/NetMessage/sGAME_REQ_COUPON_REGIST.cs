/*
 * Registers registCnt coupons to the goods at index by writing the two ints, index first, and
 * sending them under code 21350. Any write or send failure is reported rather than thrown.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Registers coupons to one of the coupon goods.
	/// </summary>
	public class sGAME_REQ_COUPON_REGIST : AsyncSocketClass
	{
		public int index;
		/// <summary>
		/// Sent as given, with no check here, so the caller decides its range.
		/// </summary>
		public int registCnt;

		public sGAME_REQ_COUPON_REGIST(AsyncSocketErrorEventHandler handler)
		{
			OnError += handler;
		}

		public void MakeByteStream(CClient client)
		{
			byte[] stream = new byte[10240];
			int pos = 0;
			Array.Clear(stream, 0, 10240);

			try
			{
				CONVERT_DATA.IntToStream(ref stream, ref pos, index);
				CONVERT_DATA.IntToStream(ref stream, ref pos, registCnt);

				if (!client.Send(20000, pos, 21350, stream))
					throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(21350, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
