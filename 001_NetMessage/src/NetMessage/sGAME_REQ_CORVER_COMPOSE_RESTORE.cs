using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Keeps or restores the option of a composed club cover slot: the item, the choice and the option slot.
	/// </summary>
	public class sGAME_REQ_CORVER_COMPOSE_RESTORE : AsyncSocketClass
	{
		public sbyte invenIndex;
		public byte choice;
		public byte composeIndex;

		public sGAME_REQ_CORVER_COMPOSE_RESTORE(AsyncSocketErrorEventHandler handler)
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
				CONVERT_DATA.SByteToStream(ref stream, ref pos, invenIndex);
				CONVERT_DATA.ByteToStream(ref stream, ref pos, choice);
				CONVERT_DATA.ByteToStream(ref stream, ref pos, composeIndex);

				if (!client.Send(20000, pos, 21371, stream))
					throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(21371, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
