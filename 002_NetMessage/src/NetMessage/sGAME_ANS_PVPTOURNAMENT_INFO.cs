/*
 * Decodes a reply of ack, err and a one-byte group value, read in that order from offset 0. If a
 * read throws, the fields not yet reached keep their previous values and the error goes to
 * ErrorOccured with this packet's id.
 */
using System;
using System.Net.Sockets;
using Interface;

namespace NetMessage
{
	public class sGAME_ANS_PVPTOURNAMENT_INFO : AsyncSocketClass
	{
		public byte ack = 0;
		public UInt16 err = StrErrorMsg.ERR_NONE;
		public byte tournamentGroup = 0;

		public	sGAME_ANS_PVPTOURNAMENT_INFO(AsyncSocketErrorEventHandler handler)
		{
			OnError += handler;
		}
		
		public	void	ParseByteStream(ref byte[] stream)
		{
			int offset = 0;
			try
			{
				CONVERT_DATA.StreamToByte (ref stream, ref offset, ref ack);
				CONVERT_DATA.StreamToUShort (ref stream, ref offset, ref err);
				CONVERT_DATA.StreamToByte (ref stream, ref offset, ref tournamentGroup);
			}
			catch (Exception e)
			{
				AsyncSocketErrorEventArgs args = new AsyncSocketErrorEventArgs(PktFuncInfo.STH_ANS_PVPTOURNAMENT_INFO, e.ToString(), e);
				
				ErrorOccured(args);
			}
		}
	}
}
