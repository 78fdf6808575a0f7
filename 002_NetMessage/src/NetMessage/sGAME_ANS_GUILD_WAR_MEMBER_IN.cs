/*
 * Decodes a three-field reply: ack, err, then a 64-bit id read with StreamToLong. The id field has
 * the same name as the value the matching member-in request sends. A read failure is caught and
 * reported through ErrorOccured with this packet's id.
 */
using System;
using System.Net.Sockets;
using Interface;

namespace NetMessage
{
	public class sGAME_ANS_GUILD_WAR_MEMBER_IN : AsyncSocketClass
	{
		public byte ack = 0;
		public UInt16 err = StrErrorMsg.ERR_NONE;
		public Int64 reqHubUniqueId = 0;

		public	sGAME_ANS_GUILD_WAR_MEMBER_IN(AsyncSocketErrorEventHandler handler)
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
				CONVERT_DATA.StreamToLong (ref stream, ref offset, ref reqHubUniqueId);
			}
			catch (Exception e)
			{
				AsyncSocketErrorEventArgs args = new AsyncSocketErrorEventArgs(PktFuncInfo.STH_ANS_GUILD_WAR_MEMBER_IN, e.ToString(), e);
				
				ErrorOccured(args);
			}
		}
	}
}
