/*
 * Reads the single game start answer: ack and err, then a SINGLEGAMEINFO that parses itself from
 * pos into the object made by the constructor. Errors while reading are passed to ErrorOccured
 * with code 22277.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Answer to a single game start, with the game started and its key.
	/// </summary>
	public class sGAME_ANS_SINGLE_GAME_START : AsyncSocketClass
	{
		public byte ack;
		public ushort err;
		public SINGLEGAMEINFO singleGameInfo;

		public sGAME_ANS_SINGLE_GAME_START(AsyncSocketErrorEventHandler handler)
		{
			// Created here so that ParseByteStream can fill it in place.
			singleGameInfo = new SINGLEGAMEINFO();
			OnError += handler;
		}

		public void ParseByteStream(ref byte[] stream)
		{
			int pos = 0;

			try
			{
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref ack);
				CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref err);
				singleGameInfo.ParseByteStream(ref stream, ref pos);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(22277, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
