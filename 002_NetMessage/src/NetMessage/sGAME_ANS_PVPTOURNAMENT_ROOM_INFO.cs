/*
 * Decodes a fixed reply of ack and err, then a 16-bit tournament index followed by 32-bit channel
 * and room indexes. A read failure is caught and reported through ErrorOccured, tagged with this
 * packet's id.
 */
using System;
using System.Net.Sockets;
using Interface;

namespace NetMessage
{
	public class sGAME_ANS_PVPTOURNAMENT_ROOM_INFO : AsyncSocketClass
	{
		public byte ack = 0;
		public UInt16 err = StrErrorMsg.ERR_NONE;
		public UInt16 tournamentIndex = 0;
		public int channelIndex = 0;
		public int roomIndex = 0;

		public	sGAME_ANS_PVPTOURNAMENT_ROOM_INFO(AsyncSocketErrorEventHandler handler)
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
				// The reads mix 16-bit and 32-bit widths. The three index reads must keep this
				// order and these widths to line up with the sender's layout.
				CONVERT_DATA.StreamToUShort (ref stream, ref offset, ref tournamentIndex);
				CONVERT_DATA.StreamToInt (ref stream, ref offset, ref channelIndex);
				CONVERT_DATA.StreamToInt (ref stream, ref offset, ref roomIndex);
			}
			catch (Exception e)
			{
				AsyncSocketErrorEventArgs args = new AsyncSocketErrorEventArgs(PktFuncInfo.STH_ANS_PVPTOURNAMENT_ROOM_INFO, e.ToString(), e);
				
				ErrorOccured(args);
			}
		}
	}
}
