/*
 * Sends a request to take a mail attachment. It packs four caller-set fields in a fixed order: the
 * mailUniqueId double, the attachType byte, the attachCount int and the itemId ushort.
 */
using System;

namespace NetMessage
{
	public class sGAME_REQ_RECV_MAILITEM : Interface.AsyncSocketClass
	{
		public double mailUniqueId = 0;
		public byte attachType = 0;
		public int attachCount = 0;
		public ushort itemId = 0;

		public sGAME_REQ_RECV_MAILITEM(Interface.AsyncSocketErrorEventHandler handler)
		{
			this.OnError += handler;
		}

		public void MakeByteStream(Interface.CClient client)
		{
			byte[] stream = new byte[10240];
			int start_index = 0;
			System.Array.Clear(stream, 0, GLOBAL_CONST.STREAM_LENGTH);
			try
			{
				// Each write advances start_index, so after the fourth call it is the summed
				// length of all four fields, which Send uses as the payload size. Reordering these
				// calls changes the layout.
				CONVERT_DATA.DoubleToStream(ref stream, ref start_index, mailUniqueId);
				CONVERT_DATA.ByteToStream(ref stream, ref start_index, attachType);
				CONVERT_DATA.IntToStream(ref stream, ref start_index, attachCount);
				CONVERT_DATA.UShortToStream(ref stream, ref start_index, itemId);

				if (!client.Send(GLOBAL_CONST.SENDER_ID, start_index, (int)CONST_PACKITEM.PM_GAME_REQ_RECV_MAILITEM, stream))
				{
					throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
				}
			}
			catch (Exception ex)
			{
				Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs((int)CONST_PACKITEM.PM_GAME_REQ_RECV_MAILITEM, ex.ToString(), ex);
				ErrorOccured(e);
			}

		}

	}
}
