/*
 * Sends a request to read one mail, identified by mailUniqueId. The id is stored and sent as a
 * double, the same type sGAME_REQ_DELETE_MAIL uses for its id. The encoded double is the whole
 * payload, and its length is what Send receives.
 */
using System;

namespace NetMessage
{
	public class sGAME_REQ_READ_MAIL : Interface.AsyncSocketClass
	{
		public double mailUniqueId = 0;

		public sGAME_REQ_READ_MAIL(Interface.AsyncSocketErrorEventHandler handler)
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
				CONVERT_DATA.DoubleToStream(ref stream, ref start_index, mailUniqueId);

				if (!client.Send(GLOBAL_CONST.SENDER_ID, start_index, (int)CONST_PACKITEM.PM_GAME_REQ_READ_MAIL, stream))
				{
					throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
				}


			}
			catch (Exception ex)
			{
				Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs((int)CONST_PACKITEM.PM_GAME_REQ_READ_MAIL, ex.ToString(), ex);
				ErrorOccured(e);
			}

		}

	}
}
