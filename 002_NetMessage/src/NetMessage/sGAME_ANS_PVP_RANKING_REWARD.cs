/*
 * Decodes a reply that holds only ack and err, read from the start of the buffer. Any exception
 * raised while reading is caught and handed to ErrorOccured with this packet's id and the
 * exception text.
 */
using System;
using System.Net.Sockets;
using Interface;

namespace NetMessage
{
	public class sGAME_ANS_PVP_RANKING_REWARD : AsyncSocketClass
	{
		public byte ack = 0;
		public UInt16 err = StrErrorMsg.ERR_NONE;

		public	sGAME_ANS_PVP_RANKING_REWARD(AsyncSocketErrorEventHandler handler)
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
			}
			catch (Exception e)
			{
				AsyncSocketErrorEventArgs args = new AsyncSocketErrorEventArgs(PktFuncInfo.STH_ANS_PVP_RANKING_REWARD, e.ToString(), e);
				
				ErrorOccured(args);
			}
		}
	}
}
