/*
 * Declares the ball unplayable. The body is the drop position as three doubles (x, y, z) followed
 * by one score byte, in that fixed order. It is sent under id 21043, and any exception is passed
 * to ErrorOccured rather than thrown.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Declares the ball unplayable: where it is dropped and the penalty strokes.
	/// </summary>
	public class sGAME_REQ_GAME_UNPLAYABLE : AsyncSocketClass
	{
		/// <summary>
		/// Drop position components; they are written in x, y, z order.
		/// </summary>
		public double balldstx;
		public double balldsty;
		public double balldstz;
		/// <summary>
		/// Penalty strokes as one unsigned byte, 0 to 255.
		/// </summary>
		public byte score;

		public sGAME_REQ_GAME_UNPLAYABLE(AsyncSocketErrorEventHandler handler)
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
				// The order x, y, z, then score defines the byte layout; reordering these writes
				// changes what is sent.
				CONVERT_DATA.DoubleToStream(ref stream, ref pos, balldstx);
				CONVERT_DATA.DoubleToStream(ref stream, ref pos, balldsty);
				CONVERT_DATA.DoubleToStream(ref stream, ref pos, balldstz);
				CONVERT_DATA.ByteToStream(ref stream, ref pos, score);

				if (!client.Send(20000, pos, 21043, stream))
					throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(21043, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
