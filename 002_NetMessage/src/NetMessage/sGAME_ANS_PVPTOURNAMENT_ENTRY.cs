/*
 * Decodes a fixed-layout reply of five fields read in order: ack, err, a one-byte round index,
 * then two 32-bit counts. There is no length field, so adding, removing or reordering a read here
 * has to be mirrored by the sender, or every later value shifts.
 */
using System;
using System.Net.Sockets;
using Interface;

namespace NetMessage
{
	public class sGAME_ANS_PVPTOURNAMENT_ENTRY : AsyncSocketClass
	{
		public byte ack = 0;
		public UInt16 err = StrErrorMsg.ERR_NONE;
		public byte roundIndex = 0;
		public int baseTicketCount = 0;
		public int GroupMemberCount = 0;

		public	sGAME_ANS_PVPTOURNAMENT_ENTRY(AsyncSocketErrorEventHandler handler)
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
				CONVERT_DATA.StreamToByte (ref stream, ref offset, ref roundIndex);
				CONVERT_DATA.StreamToInt (ref stream, ref offset, ref baseTicketCount);
				CONVERT_DATA.StreamToInt (ref stream, ref offset, ref GroupMemberCount);
			}
			catch (Exception e)
			{
				AsyncSocketErrorEventArgs args = new AsyncSocketErrorEventArgs(PktFuncInfo.STH_ANS_PVPTOURNAMENT_ENTRY, e.ToString(), e);
				
				ErrorOccured(args);
			}
		}
	}
}
