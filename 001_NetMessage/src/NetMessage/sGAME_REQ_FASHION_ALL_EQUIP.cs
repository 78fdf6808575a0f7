/*
 * Equips a whole fashion set. The caller sets setId, which is written as the only ushort in the
 * body and sent under id 21103, and failures reach ErrorOccured.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Equips a whole fashion set.
	/// </summary>
	public class sGAME_REQ_FASHION_ALL_EQUIP : AsyncSocketClass
	{
		/// <summary>
		/// Set id, 0 to 65535, set before MakeByteStream runs.
		/// </summary>
		public ushort setId;

		public sGAME_REQ_FASHION_ALL_EQUIP(AsyncSocketErrorEventHandler handler)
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
				CONVERT_DATA.UShortToStream(ref stream, ref pos, setId);

				// pos after UShortToStream is the body length.
				if (!client.Send(20000, pos, 21103, stream))
					throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(21103, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
