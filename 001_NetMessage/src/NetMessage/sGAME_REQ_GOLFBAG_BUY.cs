/*
 * Builds the golf bag purchase request and sends it. The money type byte and then the shop id int
 * go into a fresh buffer, and pos after both writes is passed to client.Send as the body length. A
 * false return, or any exception thrown along the way, becomes error args that are passed to
 * ErrorOccured.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Buys one golf bag. The money type picks the currency paid.
	/// </summary>
	public class sGAME_REQ_GOLFBAG_BUY : AsyncSocketClass
	{
		public byte moneyType;
		public int shopId;

		public sGAME_REQ_GOLFBAG_BUY(AsyncSocketErrorEventHandler handler)
		{
			// Events combine with +=, so the handler is added to any handlers already on OnError.
			// A null handler adds nothing.
			OnError += handler;
		}

		public void MakeByteStream(CClient client)
		{
			byte[] stream = new byte[10240];
			int pos = 0;
			Array.Clear(stream, 0, 10240);

			try
			{
				// These writes set the body layout, so swapping them changes what is sent.
				CONVERT_DATA.ByteToStream(ref stream, ref pos, moneyType);
				CONVERT_DATA.IntToStream(ref stream, ref pos, shopId);

				if (!client.Send(20000, pos, 21119, stream))
					throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(21119, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
