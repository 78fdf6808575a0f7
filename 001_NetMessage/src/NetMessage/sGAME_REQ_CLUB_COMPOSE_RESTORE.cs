using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Keeps or restores the option of a composed club slot: the item, the choice and the option slot.
	/// 21342 is the friend-block-list delete request in this part's numbering, so this request takes
	/// 21344 and its answer 22360, the next codes after the part's last request and answer.
	/// </summary>
	public class sGAME_REQ_CLUB_COMPOSE_RESTORE : AsyncSocketClass
	{
		public sbyte invenIndex;
		public byte choice;
		public byte composeIndex;

		public sGAME_REQ_CLUB_COMPOSE_RESTORE(AsyncSocketErrorEventHandler handler)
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

				if (!client.Send(20000, pos, 21344, stream))
					throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(21344, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
