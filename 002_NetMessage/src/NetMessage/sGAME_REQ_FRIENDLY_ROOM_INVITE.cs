/*
 * Sends a friendly room invite that names a target loginId and carries the observerType flag.
 */
using System;
using System.Net.Sockets;
using Interface;

namespace NetMessage
{
	public class sGAME_REQ_FRIENDLY_ROOM_INVITE : AsyncSocketClass
	{
		public char[] loginId;
		public bool observerType;

		public sGAME_REQ_FRIENDLY_ROOM_INVITE(AsyncSocketErrorEventHandler handler)
		{
			this.loginId = new char[23];
			System.Array.Clear(this.loginId, 0, 23);
			// Because of this default, the invite sends observerType as false unless the caller
			// sets it.
			this.observerType = false;
			base.OnError += handler;
		}

        public void MakeByteStream(CClient client)
        {
            byte[] stream = new byte[10240];
			int pos = 0;
			System.Array.Clear(stream, 0, 10240);

			// Unlike most requests here, the writes sit inside the try, so a failure while writing
			// loginId is also reported through ErrorOccured with id 21513.
			try
			{
				CONVERT_DATA.CharToStream(ref stream, ref pos, this.loginId, 23);
				CONVERT_DATA.BoolToStream(ref stream, ref pos, this.observerType);
			    bool ret = client.Send(20000, pos, 21513, stream);
				if (ret == false)
					throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(21513, ex.ToString(), ex);
				this.ErrorOccured(e);
			}
		}
	}
}
