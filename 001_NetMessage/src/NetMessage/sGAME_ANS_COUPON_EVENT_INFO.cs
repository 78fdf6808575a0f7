/*
 * Reads ack and err, then a COUPON_EVENT_INFO parsed in place from the shared position. Errors go
 * to ErrorOccured.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Answer with the coupon event state.
	/// </summary>
	public class sGAME_ANS_COUPON_EVENT_INFO : AsyncSocketClass
	{
		public byte ack;
		public ushort err;
		public COUPON_EVENT_INFO couponEventInfo;

		public sGAME_ANS_COUPON_EVENT_INFO(AsyncSocketErrorEventHandler handler)
		{
			// Created in the constructor so the parse can fill it directly.
			couponEventInfo = new COUPON_EVENT_INFO();
			OnError += handler;
		}

		public void ParseByteStream(ref byte[] stream)
		{
			int pos = 0;

			try
			{
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref ack);
				CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref err);
				couponEventInfo.ParseByteStream(ref stream, ref pos);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(22365, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
