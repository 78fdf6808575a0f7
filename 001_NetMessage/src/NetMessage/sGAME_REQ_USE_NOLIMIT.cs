using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Turns on the unlimited use of a use item for the current round.
	/// </summary>
	public class sGAME_REQ_USE_NOLIMIT : AsyncSocketClass
	{
		public ushort itemId;

		public sGAME_REQ_USE_NOLIMIT(AsyncSocketErrorEventHandler handler)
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
				CONVERT_DATA.UShortToStream(ref stream, ref pos, itemId);

				if (!client.Send(20000, pos, 21593, stream))
					throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(21593, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
