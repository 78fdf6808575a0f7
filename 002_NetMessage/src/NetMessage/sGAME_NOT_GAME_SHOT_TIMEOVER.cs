/*
 * Decodes a two-field message of unsigned 16-bit values, uniqueId then count. Unlike the reply
 * packets, it has no ack or err header. Read errors go to ErrorOccured with this message's id.
 */
using System;
using System.Net.Sockets;
using Interface;

namespace NetMessage
{
	public class sGAME_NOT_GAME_SHOT_TIMEOVER : AsyncSocketClass
	{
		public UInt16 uniqueId = 0;
		public UInt16 count = 0;
		
		public	sGAME_NOT_GAME_SHOT_TIMEOVER(AsyncSocketErrorEventHandler handler)
		{

			OnError += handler;
		}
		public	void	ParseByteStream(ref byte[] stream)
		{
			int offset = 0;
			try
			{
				CONVERT_DATA.StreamToUShort (ref stream, ref offset, ref uniqueId);
				CONVERT_DATA.StreamToUShort (ref stream, ref offset, ref count);
			}
			catch (Exception e)
			{
				AsyncSocketErrorEventArgs args = new AsyncSocketErrorEventArgs(PktFuncInfo.CTH_NOT_GAEM_SHOT_TIMEOVER, e.ToString(), e);
				
				ErrorOccured(args);
			}
		}
	}
}
