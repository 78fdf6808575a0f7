/*
 * Reads ack and err, then the club cover after the compose restore, parsed in place from the
 * shared position. Failures go to ErrorOccured.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Answer to a club cover compose restore, with the item after it.
	/// </summary>
	public class sGAME_ANS_CORVER_COMPOSE_RESTORE : AsyncSocketClass
	{
		public byte ack;
		public ushort err;
		public CORVERITEM corverItem;

		public sGAME_ANS_CORVER_COMPOSE_RESTORE(AsyncSocketErrorEventHandler handler)
		{
			// Created once so that each parse overwrites the same CORVERITEM.
			corverItem = new CORVERITEM();
			OnError += handler;
		}

		public void ParseByteStream(ref byte[] stream)
		{
			int pos = 0;

			try
			{
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref ack);
				CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref err);
				corverItem.ParseByteStream(ref stream, ref pos);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(22387, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
