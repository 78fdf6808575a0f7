/*
 * Sends a mailbox open request whose only payload is the reload byte set by the caller. It is
 * written at offset 0, so start_index ends as that byte's length. A false Send result becomes an
 * exception that the catch reports through ErrorOccured.
 */
using System;

namespace NetMessage
{
	public class sGAME_REQ_OPEN_MAILBOX : Interface.AsyncSocketClass
	{
		public byte reload = 0;

		public sGAME_REQ_OPEN_MAILBOX(Interface.AsyncSocketErrorEventHandler handler)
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
				CONVERT_DATA.ByteToStream(ref stream, ref start_index, reload);

				if (!client.Send(GLOBAL_CONST.SENDER_ID, start_index, (int)CONST_PACKITEM.PM_GAME_REQ_OPEN_MAILBOX, stream))
				{
					throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
				}


			}
			catch (Exception ex)
			{
				Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs((int)CONST_PACKITEM.PM_GAME_REQ_OPEN_MAILBOX, ex.ToString(), ex);
				ErrorOccured(e);
			}

		}

	}
}
