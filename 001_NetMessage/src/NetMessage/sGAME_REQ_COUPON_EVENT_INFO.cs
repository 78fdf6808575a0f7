/*
 * Asks for the coupon event state with an empty body. pos stays zero, so Send gets a zero length
 * under code 21349, and a false return is reported with that code.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Asks for the coupon event state.
	/// </summary>
	public class sGAME_REQ_COUPON_EVENT_INFO : AsyncSocketClass
	{

		public sGAME_REQ_COUPON_EVENT_INFO(AsyncSocketErrorEventHandler handler)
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
				if (!client.Send(20000, pos, 21349, stream))
					throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(21349, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
