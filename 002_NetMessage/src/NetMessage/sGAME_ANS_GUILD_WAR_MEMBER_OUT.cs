/*
 * Decodes a reply that carries only ack and err. Any exception raised while reading them is caught
 * and handed to ErrorOccured with this packet's id and the exception text.
 */
using System;
using System.Net.Sockets;
using Interface;

namespace NetMessage
{
	public class sGAME_ANS_GUILD_WAR_MEMBER_OUT : AsyncSocketClass
	{
		public byte ack = 0;
		public UInt16 err = StrErrorMsg.ERR_NONE;

		public	sGAME_ANS_GUILD_WAR_MEMBER_OUT(AsyncSocketErrorEventHandler handler)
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
				AsyncSocketErrorEventArgs args = new AsyncSocketErrorEventArgs(PktFuncInfo.STH_ANS_GUILD_WAR_MEMBER_OUT, e.ToString(), e);
				
				ErrorOccured(args);
			}
		}
	}
}
