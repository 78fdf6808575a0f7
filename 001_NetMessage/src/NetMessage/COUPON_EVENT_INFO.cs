using System;

namespace NetMessage
{
	/// <summary>
	/// Coupon event state: the coupons held and, for each of the ten coupon goods, the coupons
	/// registered to it.
	/// </summary>
	public class COUPON_EVENT_INFO
	{
		public int coupon;
		public int[] couponRegist;

		public COUPON_EVENT_INFO()
		{
			couponRegist = new int[10];
		}

		public void ParseByteStream(ref byte[] stream, ref int pos)
		{
			CONVERT_DATA.StreamToInt(ref stream, ref pos, ref coupon);
			for (int i = 0; i < 10; i++)
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref couponRegist[i]);
		}
	}
}
