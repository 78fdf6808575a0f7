/*
 * Decodes a reply holding two fields, ack and then err, read from the start of the buffer. A read
 * that throws is caught and passed to the inherited ErrorOccured, tagged with this packet's id and
 * the exception text.
 */
using System;
using System.Net.Sockets;
using Interface;

namespace NetMessage
{
	public class sGAME_ANS_GAME_SHOT_TIMEOVER : AsyncSocketClass
	{
		public byte ack = 0;
		public UInt16 err = StrErrorMsg.ERR_NONE;
	
		public	sGAME_ANS_GAME_SHOT_TIMEOVER(AsyncSocketErrorEventHandler handler)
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
				AsyncSocketErrorEventArgs args = new AsyncSocketErrorEventArgs(PktFuncInfo.STH_ANS_GAEM_SHOT_TIMEOVER, e.ToString(), e);
				
				ErrorOccured(args);
			}
		}
	}
}
