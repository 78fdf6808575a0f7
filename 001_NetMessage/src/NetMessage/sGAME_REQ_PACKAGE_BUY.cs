/*
 * Writes shopId as the sole int of the body and sends it as request 21204; errors become
 * AsyncSocketErrorEventArgs tagged 21204 and go to ErrorOccured.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Buys one package goods.
	/// </summary>
	public class sGAME_REQ_PACKAGE_BUY : AsyncSocketClass
	{
		/// <summary>
		/// If it is not set before MakeByteStream, 0 is sent.
		/// </summary>
		public int shopId;

		public sGAME_REQ_PACKAGE_BUY(AsyncSocketErrorEventHandler handler)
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

				if (!client.Send(20000, pos, 21204, stream))
					throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(21204, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
