using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Composes an option into a club cover: the base item, the material consumed, the cost type and the
	/// option slot.
	/// </summary>
	public class sGAME_REQ_CORVER_COMPOSE : AsyncSocketClass
	{
		public sbyte baseInvenIndex;
		public sbyte materialInvenIndex;
		public int costType;
		public byte composeIndex;

		public sGAME_REQ_CORVER_COMPOSE(AsyncSocketErrorEventHandler handler)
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
				CONVERT_DATA.SByteToStream(ref stream, ref pos, baseInvenIndex);
				CONVERT_DATA.SByteToStream(ref stream, ref pos, materialInvenIndex);
				CONVERT_DATA.IntToStream(ref stream, ref pos, costType);
				CONVERT_DATA.ByteToStream(ref stream, ref pos, composeIndex);

				if (!client.Send(20000, pos, 21370, stream))
					throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(21370, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
