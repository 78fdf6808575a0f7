/*
 * Buys one etc item. The caller sets shopId, which is written as the only int in the body and sent
 * under id 21130, and failures reach ErrorOccured.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Buys one etc item goods.
	/// </summary>
	public class sGAME_REQ_ETC_BUY : AsyncSocketClass
	{
		/// <summary>
		/// Must be set before MakeByteStream runs; it is written with IntToStream.
		/// </summary>
		public int shopId;

		public sGAME_REQ_ETC_BUY(AsyncSocketErrorEventHandler handler)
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
				CONVERT_DATA.IntToStream(ref stream, ref pos, shopId);

				// pos now equals the length of the written shopId and is sent as the body length.
				if (!client.Send(20000, pos, 21130, stream))
					throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(21130, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
