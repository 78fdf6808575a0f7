/*
 * Sends a request with an empty body. pos stays at zero, so Send gets a zero length and only code
 * 21418 carries meaning. A false return is rethrown and reported with that code.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Asks when the free VIP box was last used.
	/// </summary>
	public class sGAME_REQ_CHANCESHOP_WHEN_LAST_VIPBOX_USE : AsyncSocketClass
	{

		public sGAME_REQ_CHANCESHOP_WHEN_LAST_VIPBOX_USE(AsyncSocketErrorEventHandler handler)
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
				if (!client.Send(20000, pos, 21418, stream))
					throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(21418, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
